/*
 * Unpacks a zip-packaged document into a folder under the application start-up folder, checks and
 * rebuilds its listing and relationship parts, and then renders the main XML part either into the
 * owning form's rich text box or into an RTF file, with an option to zip the folder back up.
 * ExportDocument has to run first: it sets extractFolder and tempFolder, fills ImageMap, and loads
 * documentXml together with the isMalformed flag. The renderers read that flag to choose between
 * an XmlTextReader pass and a character-by-character tag scan. Box output goes through
 * source.Invoke with the delegate types declared at the end, so rendering can run off the UI
 * thread, while the RTF path writes through the shared RtfOutput and TextFormat objects. Nearly
 * every method catches and logs its own exceptions, so a failing step stops quietly and later
 * steps work with whatever state it left.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using log4net;
using log4net.Config;
using ICSharpCode.SharpZipLib.Zip;
using Net.Sgoliver.NRtfTree.Util;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Repair embedded Objects and Images in DocX Files.
/// </summary>
public sealed class DocumentExporter {
    /// <summary>
    /// Static, so one logger is shared by every instance. Most catch blocks in this class write
    /// only the exception message to it and swallow the exception, so callers see failures in the
    /// log rather than as thrown errors.
    /// </summary>
    public static ILog logger = LogManager.GetLogger(StringTable.GetString(-1945888731));

    /// <summary>
    /// Set by CreateArchive from a fixed prefix, the current time and a suffix, after passing
    /// through SanitizeFileName.
    /// </summary>
    private string archiveName = string.Empty;
    private string archivePath = string.Empty;
    /// <summary>
    /// Set by BuildRtfDocument or BuildRtfFromXml. CopyRtfOutput reads this and rtfFilePath, so it
    /// needs one of those builds to have run first.
    /// </summary>
    private string rtfFileName = string.Empty;
    private string rtfFilePath = string.Empty;
    /// <summary>
    /// The main XML part as text. It is set by LoadDocumentXml, or by RepairMalformedXml to either
    /// the repaired or the original text, and it is the input of every renderer below.
    /// </summary>
    private string documentXml = string.Empty;
    private string sourcePath = string.Empty;
    /// <summary>
    /// Root of the unpacked package. Every file path built from package data is checked against it
    /// with IsInsideFolder before it is written or read.
    /// </summary>
    private string extractFolder = string.Empty;
    /// <summary>
    /// Recreated empty at the start of each export and deleted together with extractFolder when
    /// deleteFolders is set.
    /// </summary>
    private string tempFolder = string.Empty;
    /// <summary>
    /// Owning form. It supplies the background Worker used for progress and cancellation, the
    /// OutputBox that text is rendered into, the buttons toggled by LockControls and
    /// UnlockControls, and the Invoke used to reach its UI thread.
    /// </summary>
    private ResultsSource source;
    private ResultsGridForm gridForm;
    private DocumentSettings settings;
    /// <summary>
    /// Static, so every instance shares one stack, and each constructor call replaces it with a new
    /// one. FixUnclosedTags clears it before each scan and pushes normalised opening tags onto it.
    /// </summary>
    private static Stack tagStack;
    /// <summary>
    /// Maps relationship id attribute values to ParagraphStyle objects. ConvertContentNodes and
    /// BuildRtfFromXml read it, but it is not assigned in this class, so callers must fill it
    /// before those methods run.
    /// </summary>
    public Hashtable StyleTable;
    /// <summary>
    /// Relationship id to target path, rebuilt by RepairImageRelationships on each export and read
    /// through LookupImageFile when image references are rendered.
    /// </summary>
    public Hashtable ImageMap;
    /// <summary>
    /// Keyed by ParagraphStyle.Reference. The Text of the stored TextHolder becomes the bullet
    /// value that is passed to the formatting code.
    /// </summary>
    public Hashtable StyleMap;
    /// <summary>
    /// Copied from the constructor's cleanUp argument. When set, ProcessXmlContent and
    /// ConvertContentNodes delete both working folders after rendering. CreateArchive reads the
    /// same extract folder, so an archive built after that has no files to pack.
    /// </summary>
    bool deleteFolders;
    /// <summary>
    /// Set by RepairMalformedXml when the repaired text parses. AddDirectoryToArchive then packs
    /// the main XML entry from the saved repaired copy instead of the extracted file.
    /// </summary>
    bool useRepairedDocument;
    /// <summary>
    /// True when the main XML part could not be parsed even after repair. The renderers then use
    /// the character-scanning fallbacks instead of XmlTextReader.
    /// </summary>
    bool isMalformed;
    /// <summary>
    /// Counts placeholder images copied in by RepairImageRelationships. ExportDocument resets it to
    /// zero at the start of each export.
    /// </summary>
    int replacedImageCount;
    int pageCount;
    int lineCount;
    /// <summary>
    /// Reader for the input package. Its Entries table is enumerated by key and its values are cast
    /// to LogRecord to get each entry name.
    /// </summary>
    public ZipDecompressor Package;
    public RtfDocument RtfOutput;
    /// <summary>
    /// A single format object shared by all RTF writes. Each method that uses it sets the flags it
    /// relies on before calling AddText, because values left over from the previous write would
    /// otherwise carry into the next one.
    /// </summary>
    public RtfTextFormat TextFormat;
    /// <summary>
    /// Open only while CreateArchive runs. AddDirectoryToArchive writes into it, so it must not be
    /// called outside that window.
    /// </summary>
    private ZipOutputStream zipStream;
    /// <summary>
    /// Open only while CreateHyperlinkFile runs. The recursive WriteHyperlinkEntries writes through
    /// this field, which is why the writer is a field rather than a local.
    /// </summary>
    private XmlTextWriter xmlWriter;
    public byte[] ExportedBytes;
    /// <summary>
    /// cleanUp decides whether rendering removes the working folders afterwards. The grid form is
    /// only stored here.
    /// </summary>
    public DocumentExporter(ResultsSource owner, ResultsGridForm grid, bool cleanUp) {
        // Loads log4net settings from the application configuration; it runs again on every
        // construction.
        log4net.Config.XmlConfigurator.Configure();
        logger.Debug(StringTable.GetString(-1945883088));
        settings = new DocumentSettings();
        source = owner;
        // 100 is only the initial capacity; a Stack grows as more tags are pushed.
        tagStack = new Stack(100);
        gridForm = grid;
        deleteFolders = cleanUp;
    }

    /// <summary>
    /// Main Method member of Repair Class.
    /// It contains the main algorithm.
    /// </summary>
    /// <param name="documentPath"></param>
    public void ExportDocument(string documentPath) {
        // One try block wraps the whole pipeline of unpack, listing check, file restore, image
        // repair and XML load. An exception at any step is logged and skips the rest, so
        // documentXml, ImageMap and the flags keep whatever the steps before it set.
        try {
            bool hasDocument, isCorrupted, hasHyperlinks;
            string hyperlinkPath, relationshipsPath, documentXmlPath;
            hasDocument = false;
            isCorrupted = false;
            hasHyperlinks = false;
            hyperlinkPath = null;
            relationshipsPath = null;
            documentXmlPath = null;
            // Per-export state is reset here so that an instance reused for a second document does
            // not carry over counts from the first.
            sourcePath = documentPath;
            replacedImageCount = 0;
            pageCount = 1;
            lineCount = 0;
            // Progress values 1 to 4 mark the four stages of this method. The message texts come
            // from StringTable.
            source.Worker.ReportProgress(1, StringTable.GetString(-1945879486));
            //Create  a new DocX Archive for repair.
            Package = new ZipDecompressor(documentPath);
            //Open the DocX Archive.
            Package.Open();
            // Both working folders have fixed names under the start-up folder, so each export
            // wipes and replaces the previous export's files.
            extractFolder = Path.Combine(Application.StartupPath, StringTable.GetString(-1945880879));
            tempFolder = Path.Combine(Application.StartupPath, StringTable.GetString(-1945880892));

            DirectoryInfo extractDirectory = new DirectoryInfo(extractFolder);
            DirectoryInfo tempDirectory = new DirectoryInfo(tempFolder);

            // The folders are deleted recursively and then recreated so that every export starts
            // from empty folders and stale files from an earlier document cannot be mixed in.
            if (Directory.Exists(tempFolder)) {
                Directory.Delete(tempFolder, true);
            }

            tempDirectory.Create();

            if (Directory.Exists(extractFolder)) {
                Directory.Delete(extractFolder, true);
            }

            extractDirectory.Create();

            LogRecord entry;
            string currentPath;
            // Each package entry is written out either through the per-segment branch, which
            // creates intermediate folders, or directly into extractFolder.
            foreach (string key in Package.Entries.Keys) {
                entry = Package.Entries[key] as LogRecord;
                //Check for a document.xml.
                if (entry.FileName.Equals(StringTable.GetString(-1945883039), StringComparison.OrdinalIgnoreCase)) {
                    hasDocument = true;
                }
                //Check for a hyperlink.xml.
                if (entry.FileName.Equals(StringTable.GetString(-1945883063))) {
                    hasHyperlinks = true;
                }
                //Check to see if we have a “folder”
                if (entry.FileName.Contains(StringTable.GetString(-1945882961))) {
                    // currentPath restarts at the extract root for each entry and grows one folder
                    // segment at a time.
                    currentPath = extractFolder;
                    //Split the entry path.
                    string[] parts = entry.FileName.Split('/');
                    //Cycle through the split array.
                    foreach (string part in parts) {
                        //Check for a file
                        if (part.Contains(StringTable.GetString(-1945882969))) {
                            string filePath = Path.Combine(currentPath, part);
                            // Path.GetFullPath resolves segments such as "..". A segment that
                            // would land outside extractFolder ends the walk for this entry, and
                            // the entry is dropped.
                            if (!IsInsideFolder(extractFolder, filePath)) {
                                break;
                            }
                            //Decompress the zip entry
                            byte[] data = Package.Decompress(entry.FileName);
                            //Save the file
                            FileStream stream = new FileStream(filePath, FileMode.Create);
                            if (data != null) {
                                stream.Write(data, 0, data.Length);
                            }
                            stream.Close();
                        }     //Otherwise this is part of the path to the file or directory.
                        else if (part != string.Empty) {
                            currentPath = Path.Combine(currentPath, part);
                            if (!IsInsideFolder(extractFolder, currentPath)) {
                                break;
                            }
                            //Create this directory
                            DirectoryInfo directory = new DirectoryInfo(currentPath);
                            // DirectoryInfo.Create does nothing when the folder already exists, so
                            // entries that share folders do not fail here.
                            directory.Create();
                        }
                    }
                }     //Otherwise, decompress the zip entry.
                else {
                    //Decompress the file and save it to the extraction folder.
                    string filePath = Path.Combine(extractFolder, entry.FileName);
                    if (!IsInsideFolder(extractFolder, filePath)) {
                        continue;
                    }
                    byte[] data = Package.Decompress(entry.FileName);
                    FileStream stream = new FileStream(filePath, FileMode.Create);
                    if (data != null) {
                        stream.Write(data, 0, data.Length);
                    }
                    stream.Close();
                }
            }

            // Without the main part there is nothing to render. The worker is asked to cancel and
            // the method returns before the listing, restore, image and load steps run, so
            // documentXml keeps its previous value.
            if (!hasDocument) {
                source.Worker.CancelAsync();
                return;
            }

            // These are the locations the later steps read. They assume the parts were unpacked at
            // these relative paths.
            hyperlinkPath = Path.Combine(extractFolder, StringTable.GetString(-1945883063));
            relationshipsPath = Path.Combine(extractFolder, StringTable.GetString(-1945882977));
            documentXmlPath = Path.Combine(extractFolder, StringTable.GetString(-1945882886));

            //We need to handle the possibility that these files could be missing.
            //If so, then we will create the missing files here.
            if (!hasHyperlinks) {
                CreateHyperlinkFile();
            }

            // Even a listing that was just generated goes through this check, because the file is
            // reloaded here as a full XmlDocument.
            isCorrupted = IsMalformedXmlDocument(hyperlinkPath);

            //If the file is not well-formed, delete and recreate it.
            if (isCorrupted) {
                FileInfo hyperlinkFile = new FileInfo(hyperlinkPath);
                hyperlinkFile.Delete();
                CreateHyperlinkFile();
            }

            //Report current operation.
            source.Worker.ReportProgress(2, StringTable.GetString(-1945879401));

            // The order matters here. RestoreEmbeddedFiles reads the listing that was checked
            // above, and RepairImageRelationships must fill ImageMap before any renderer calls
            // LookupImageFile.
            RestoreEmbeddedFiles(hyperlinkPath);
            RepairImageRelationships(relationshipsPath);

            //Report current operation.
            source.Worker.ReportProgress(3, StringTable.GetString(-1945879313));

            // Sets documentXml and isMalformed, which together decide how the later render calls
            // treat the document.
            LoadDocumentXml(documentXmlPath);

            //Report current operation.
            source.Worker.ReportProgress(4, StringTable.GetString(-1945879325));
        } catch (Exception e) {
            // Only the message is logged. The stack trace is lost and the worker is not told the
            // export failed.
            logger.Error(StringTable.GetString(-1945882910) + e.Message);
        }
    }

    /// <summary>
    /// Check whether a path resolves to a location inside the given folder.
    /// </summary>
    private static bool IsInsideFolder(string folder, string path) {
        // Both paths are made absolute, and the folder gets exactly one trailing separator so that
        // a sibling folder sharing its prefix does not match. Example: for folder C:\app\x the
        // root becomes C:\app\x\, so C:\app\x2\f fails while C:\app\x\sub\f passes, and
        // C:\app\x\..\y resolves to C:\app\y and fails. The folder path itself, which has no
        // trailing separator, also fails. The comparison ignores case.
        string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Create the Hyperlink.xml file.
    /// </summary>
    private void CreateHyperlinkFile() {
        // WriteStartDocument(true) writes a standalone declaration. The root element then gets one
        // attribute, two fixed default entries and one entry per file found by
        // WriteHyperlinkEntries. Close ends the still-open root element and flushes the file. On
        // an exception the error is logged and the partly written file is left as it is.
        try {
            //Create an empty hyperlink.xml file
            xmlWriter = new XmlTextWriter(Path.Combine(extractFolder, StringTable.GetString(-1945883063)), Encoding.UTF8);
            xmlWriter.WriteStartDocument(true);
            xmlWriter.WriteStartElement(StringTable.GetString(-1945883334));
            xmlWriter.WriteAttributeString(StringTable.GetString(-1945883346), StringTable.GetString(-1945883358));
            xmlWriter.WriteStartElement(StringTable.GetString(-1945883295));
            xmlWriter.WriteAttributeString(StringTable.GetString(-1945883309), StringTable.GetString(-1945883325));
            xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883228));
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement(StringTable.GetString(-1945883295));
            xmlWriter.WriteAttributeString(StringTable.GetString(-1945883309), StringTable.GetString(-1945883161));
            xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883171));
            xmlWriter.WriteEndElement();
            DirectoryInfo folder = new DirectoryInfo(extractFolder);
            WriteHyperlinkEntries(folder);
            xmlWriter.Close();
        } catch (Exception e) {
            logger.Error(StringTable.GetString(-1945883193) + e.Message);
        }
    }

    /// <summary>
    /// Recursive Create  hyperlinks.xml File .
    /// </summary>
    /// <param name="folder"></param>
    private void WriteHyperlinkEntries(DirectoryInfo folder) {
        // Files are handled before subfolders, depth first. Names containing any of four markers
        // get a default entry keyed by their extension. Other files, apart from two skipped names,
        // get an override entry whose part name comes from GetRelativePath. An exception is logged
        // and abandons the rest of the current folder, but entries already written stay in the
        // file.
        try {
            string partName, extension;
            partName = null;

            foreach (FileInfo file in folder.GetFiles()) {
                //Assign codes to images ,object or audio files .
                if (file.Name.Contains(StringTable.GetString(-1945883634)) || file.Name.Contains(StringTable.GetString(-1945883644)) || file.Name.Contains(StringTable.GetString(-1945883525)) || file.Name.Contains(StringTable.GetString(-1945883535))) {
                    // GetExtension returns the second dot-separated piece of the name, which
                    // becomes both the key and the suffix of the type value.
                    extension = GetExtension(file.FullName);
                    xmlWriter.WriteStartElement(StringTable.GetString(-1945883295));
                    xmlWriter.WriteAttributeString(StringTable.GetString(-1945883309), extension);
                    xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883545) + extension);
                    xmlWriter.WriteEndElement();
                }     //Ignore processing these files.  
                else if (file.Name != StringTable.GetString(-1945883063) && file.Name != StringTable.GetString(-1945883560)) {
                    partName = GetRelativePath(file.FullName);
                    xmlWriter.WriteStartElement(StringTable.GetString(-1945883576));
                    // The part name starts with a '/' because GetRelativePath strips the extract
                    // root but leaves the separator that followed it.
                    xmlWriter.WriteAttributeString(StringTable.GetString(-1945883461), partName);

                    // These checks are independent ifs rather than else-ifs, so every marker found
                    // in the part name writes its own type attribute. A name that matches none of
                    // them gets an entry without a type attribute.
                    if (partName.Contains(StringTable.GetString(-1945883478))) {
                        xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883495));
                    }

                    if (partName.Contains(StringTable.GetString(-1945883456))) {
                        xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883855));
                    }

                    if (partName.Contains(StringTable.GetString(-1945883807))) {
                        xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883821));
                    }

                    if (partName.Contains(StringTable.GetString(-1945883769))) {
                        xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883658));
                    }

                    if (partName.Contains(StringTable.GetString(-1945884105))) {
                        xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945884126));
                    }

                    if (partName.Contains(StringTable.GetString(-1945884080))) {
                        xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883972));
                    }

                    if (partName.Contains(StringTable.GetString(-1945883925))) {
                        xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945883947));
                    }

                    if (partName.Contains(StringTable.GetString(-1945884290))) {
                        xmlWriter.WriteAttributeString(StringTable.GetString(-1945883210), StringTable.GetString(-1945884305));
                    }

                    xmlWriter.WriteEndElement();
                }
            }

            //Recursively call this method until all directories are processed.
            foreach (DirectoryInfo subFolder in folder.GetDirectories()) {
                //Skip the excluded directory.
                if (subFolder.Name != StringTable.GetString(-1945884239)) {
                    WriteHyperlinkEntries(subFolder);
                }
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945884251) + ex.Message);
        }
    }

    /// <summary>
    /// Split the id of Embedded  objects.
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private string GetExtension(string filePath) {
        // The text between the first and second dots of the file name is returned, not the last
        // extension. Example: "a.b.c" gives "b". A name without a dot makes parts[1] throw, which
        // shows a message box and returns null.
        string extension = null;

        try {
            string[] parts;
            parts = Path.GetFileName(filePath).Split('.');
            extension = parts[1];
        } catch (Exception e) {
            MessageBox.Show(StringTable.GetString(-1945884174) + e.Message);
        }

        return extension;
    }

    /// <summary>
    /// Check wether the XML files is well-formed or not.
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private bool IsMalformedXmlFile(string filePath) {
        // The whole file is parsed into an XPathDocument only to force a full read; any exception,
        // including a missing file, counts as malformed. Setting XmlResolver to null stops
        // external resources from being fetched during the parse.
        bool malformed = false;

        try {
            using (XmlTextReader reader = new XmlTextReader(filePath)) {
                reader.XmlResolver = null;
                System.Xml.XPath.XPathDocument document = new System.Xml.XPath.XPathDocument(reader);
            }
            malformed = false;
        } catch (Exception) {
            malformed = true;
        }

        return malformed;
    }

    /// <summary>
    /// Check for illegal characters in xml file
    /// </summary>
    /// <param name="filePath"></param>
    private void LoadDocumentXml(string filePath) {
        // The output box is cleared before parsing, through Invoke on the form's thread, so stale
        // text from an earlier document is gone even if loading fails.
        try {
            string content;

            source.Invoke(new ReceiveXmlCallback(ClearText));

            //Check the document.xml for a well-formed xml file.
            isMalformed = IsMalformedXmlFile(filePath);
            if (isMalformed) {
                //If not well-formed, try to repair it.
                RepairMalformedXml(filePath);
            } else {
                //else proceed to parse file
                StreamReader reader = new StreamReader(filePath, Encoding.UTF8);
                content = reader.ReadToEnd();
                reader.Close();
                documentXml = content;
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945884536) + ex.Message);
        }
    }

    /// <summary>
    /// Get the partial path of the embedded object using image folder and return it.
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private string GetArchivePath(string filePath) {
        // Strips the start-up folder plus its StringTable folder name and turns backslashes into
        // '/', producing a zip entry name. Example: under folder F, the file F\sub\p.xml becomes
        // "/sub/p.xml", with the leading slash that followed F. Replace removes every occurrence
        // of the prefix, not only a leading one.
        string entryName = null;

        try {
            entryName = filePath;
            entryName = entryName.Replace(Path.Combine(Application.StartupPath, StringTable.GetString(-1945885088)), string.Empty);
            entryName = entryName.Replace('\\', '/');
            entryName.Trim();
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945885100) + ex.Message);
        }

        return entryName;
    }

    /// <summary>
    /// Get the partial path of the embedded object using image folder and return it.
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private string GetRelativePath(string filePath) {
        // Same transformation as GetArchivePath but relative to the extract folder. Example: with
        // extract root E, the file E\sub\p.xml becomes "/sub/p.xml". RestoreEmbeddedFiles later
        // drops that first character.
        string relativePath = null;

        try {
            relativePath = filePath;
            relativePath = relativePath.Replace(Path.Combine(Application.StartupPath, StringTable.GetString(-1945880879)), string.Empty);
            relativePath = relativePath.Replace('\\', '/');
            relativePath.Trim();
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945885100) + ex.Message);
        }

        return relativePath;
    }

    /// <summary>
    /// Create the required folders and restore missing listed files
    /// from the backup folder.
    /// </summary>
    /// <param name="hyperlinkPath"></param>
    private void RestoreEmbeddedFiles(string hyperlinkPath) {
        // Part names listed in the listing file are collected first. Then five required folders
        // are created under the extract root, and finally each listed file missing from the
        // extract folder is copied from the backup folder under the start-up folder when a copy
        // exists there.
        try {
            ArrayList files, folders;
            files = new ArrayList();
            folders = new ArrayList();

            DirectoryInfo backupDirectory = new DirectoryInfo(Path.Combine(Application.StartupPath, StringTable.GetString(-1945885417)));

            // The listing is read as a stream of nodes; every node named like an override entry
            // contributes its part-name attribute.
            using (XmlTextReader reader = new XmlTextReader(hyperlinkPath)) {
                reader.XmlResolver = null;
                string fileName;

                //Add File Names into an arraylist.
                while (reader.Read()) {
                    if (reader.Name == StringTable.GetString(-1945883576)) {
                        fileName = reader.GetAttribute(StringTable.GetString(-1945883461));
                        // One specific part name from StringTable is left out of the restore list.
                        if (fileName != StringTable.GetString(-1945885314)) {
                            //Remove the first character and replace the folder separators.
                            fileName = fileName.Substring(1);
                            fileName = fileName.Replace(StringTable.GetString(-1945882961), StringTable.GetString(-1945885337));
                            //Add the file to the arraylist.
                            files.Add(fileName);
                        }
                    }
                }
            }

            //Add necessary folders into the word folder.
            folders.Add(StringTable.GetString(-1945884239));
            folders.Add(StringTable.GetString(-1945885345));
            folders.Add(StringTable.GetString(-1945885362));
            folders.Add(StringTable.GetString(-1945885249));
            folders.Add(StringTable.GetString(-1945885268));

            // Folders that already exist are left alone, so their contents survive.
            foreach (string folderName in folders) {
                string folderPath = Path.Combine(extractFolder, folderName);

                if (!Directory.Exists(folderPath)) {
                    Directory.CreateDirectory(folderPath);
                }
            }

            //Loop through the arraylist and check if the file exists in the WordDoc folder.
            foreach (string name in files) {
                string targetPath = Path.Combine(extractFolder, name);
                // Listed names that resolve outside the extract root are skipped without touching
                // any file.
                if (!IsInsideFolder(extractFolder, targetPath)) {
                    continue;
                }
                FileInfo target = new FileInfo(targetPath);

                if (!target.Exists) {
                    //If the file does not exist then check if the file exists in the backup folder.
                    string backupPath = Path.Combine(backupDirectory.FullName, name);
                    FileInfo backup = new FileInfo(backupPath);

                    //If the file does exist then copy it to the extraction folder.
                    if (backup.Exists && IsInsideFolder(backupDirectory.FullName, backupPath)) {
                        backup.CopyTo(targetPath, true);
                    }
                }
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945885283) + ex.Message);
        }
    }

    /// <summary>
    /// If an image file of a Relationship Tag is missing or corrupt,
    /// it is replaced with the default image.
    /// </summary>
    /// <param name="relationshipsPath"></param>
    private void RepairImageRelationships(string relationshipsPath) {
        // ImageMap is replaced on each call, so ids from a previous document do not leak in.
        // Relationship elements whose target contains a marker from StringTable are recorded. Each
        // recorded target is then checked in the extract folder, and a missing or unreadable image
        // is replaced by the default image from the start-up folder.
        try {
            //Create a relationshipattribute hashtable
            ImageMap = new Hashtable();

            using (XmlTextReader reader = new XmlTextReader(relationshipsPath)) {
                reader.XmlResolver = null;
                string id, target;

                while (reader.Read()) {
                    //Get only the target attribute values.
                    if (reader.Name == StringTable.GetString(-1945885187)) {
                        // When either attribute is absent, GetAttribute returns null. A null
                        // target makes Replace throw, which ends the whole method through the
                        // catch below.
                        id = reader.GetAttribute(StringTable.GetString(-1945885208));
                        target = reader.GetAttribute(StringTable.GetString(-1945885215));
                        target = target.Replace(StringTable.GetString(-1945882961), StringTable.GetString(-1945885337));

                        if (target.Contains(StringTable.GetString(-1945885230))) {
                            //Add the relationship and target values into the hashtable.
                            ImageMap.Add(id, target);
                        }
                    }
                }
            }

            //Loop the relationship hashtable values and check if the target file exists in the extraction folder.
            foreach (string fileName in ImageMap.Values) {
                // The file is looked up under one StringTable prefix, while a replacement is
                // written under another. Both paths must stay inside extractFolder or the target
                // is skipped.
                string filePath = Path.Combine(extractFolder, StringTable.GetString(-1945885242) + fileName);
                if (!IsInsideFolder(extractFolder, filePath) ||
                    !IsInsideFolder(extractFolder, Path.Combine(extractFolder, StringTable.GetString(-1945885638) + fileName))) {
                    continue;
                }
                FileInfo file = new FileInfo(filePath);

                string defaultImagePath = null;

                // A missing image and an image that Image.FromFile cannot load are treated the
                // same way: the default image is copied over the target path and the replacement
                // counter goes up by one.
                if (!file.Exists) {
                    //If the file does not exist then copy the default image in its place.
                    defaultImagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                    replacedImageCount++;
                    FileInfo defaultImage = new FileInfo(defaultImagePath);
                    defaultImage.CopyTo(Path.Combine(extractFolder, StringTable.GetString(-1945885638) + fileName), true);
                } else {
                    if (IsImageCorrupt(file.FullName)) {
                        defaultImagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                        replacedImageCount++;
                        FileInfo defaultImage = new FileInfo(defaultImagePath);
                        defaultImage.CopyTo(Path.Combine(extractFolder, StringTable.GetString(-1945885638) + fileName), true);
                    }
                }
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945885649) + ex.Message);
        }
    }

    /// <summary>
    /// Using Xpath Parse the the Document.xml file if It is IllFormed
    /// </summary>
    /// <param name="filePath"></param>
    private void RepairMalformedXml(string filePath) {
        // The raw text is read, passed through FixUnclosedTags and parsed again. If it now parses,
        // it is saved as UTF-8 to a file under the start-up folder, flagged for archiving and used
        // as documentXml. Otherwise the original text is kept and isMalformed stays true, so the
        // renderers fall back to tag scanning.
        try {
            bool stillMalformed;
            stillMalformed = false;

            string original;
            original = null;

            string repaired;
            repaired = null;

            StreamReader reader = new StreamReader(filePath, Encoding.UTF8);
            original = reader.ReadToEnd();
            reader.Close();

            repaired = FixUnclosedTags(original);

            stillMalformed = IsMalformedXmlText(repaired);

            if (!stillMalformed) {
                //The repaired data is well-formed, so save it and use it.
                useRepairedDocument = true;
                byte[] bytes = Encoding.UTF8.GetBytes(repaired);
                FileStream stream = new FileStream(Path.Combine(Application.StartupPath, StringTable.GetString(-1945885455)), FileMode.Create);
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
                documentXml = repaired;
                isMalformed = false;
            } else {
                isMalformed = true;
                useRepairedDocument = false;
                documentXml = original;
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945885479) + ex.Message);
        }
    }

    /// <summary>
    /// Check if the correct document.xml is well-formed
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    private bool IsMalformedXmlText(string content) {
        // The check runs on an ASCII encoding of the text, in which each non-ASCII character
        // becomes '?'. Any exception counts as malformed.
        bool malformed;
        malformed = false;

        try {
            Byte[] bytes;
            bytes = ASCIIEncoding.ASCII.GetBytes(content);

            MemoryStream stream;
            stream = new MemoryStream(bytes);

            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            System.Xml.XPath.XPathDocument document = new System.Xml.XPath.XPathDocument(reader);

            stream.Close();

            malformed = false;
        } catch {
            malformed = true;
        }

        return malformed;
    }

    /// <summary>
    /// validate document.xml.rels as xml 1.0 and well-formed
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private bool IsMalformedXmlDocument(string filePath) {
        // Loads the file into a full XmlDocument with external resolution turned off. Any
        // exception, including a missing file, is reported as malformed.
        bool malformed = false;

        try {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(filePath);

            // if no exception thrown then well-formed
            malformed = false;
        } catch {
            // if not wellformed, then catch the exception
            malformed = true;
        }

        return malformed;
    }

    /// <summary>
    /// Create the Zip Archive.
    /// </summary>
    /// <param name="folder"></param>
    private void CreateArchive(string folder) {
        // The archive is built from the folder under the start-up folder named by the same
        // StringTable key as extractFolder, so it packs whatever the export left there. The
        // current date and time are part of the name, and SanitizeFileName replaces characters in
        // them that may not be valid in file names.
        try {
            string sourceFolder;
            sourceFolder = Path.Combine(Application.StartupPath, StringTable.GetString(-1945880879));

            archiveName = StringTable.GetString(-1945885922) + DateTime.Now + StringTable.GetString(-1945881331);

            //Define the zip archive file name and path then call recursive go through and get all files in the directory.
            archiveName = SanitizeFileName(archiveName);

            archivePath = Path.Combine(folder, archiveName);

            DirectoryInfo directory;
            directory = new DirectoryInfo(sourceFolder);

            // File.Create overwrites an existing archive with the same name.
            zipStream = new ZipOutputStream(File.Create(archivePath));

            AddDirectoryToArchive(directory);

            // Finish writes the zip central directory. Without it the archive could not be opened.
            zipStream.Finish();
            zipStream.Close();
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945885945) + ex.Message);
        }
    }

    /// <summary>
    /// Recursively Crate .docx file 
    /// </summary>
    /// <param name="directory"></param>
    private void AddDirectoryToArchive(DirectoryInfo directory) {
        // Each file becomes one entry named by GetArchivePath, and subfolders are added after the
        // files of their parent. PutNextEntry must come before the data of each entry, because the
        // stream writes data into the entry opened last.
        try {
            string entryName, repairedPath;
            entryName = null;
            repairedPath = null;

            foreach (FileInfo file in directory.GetFiles()) {
                entryName = GetArchivePath(file.FullName);

                ZipEntry entry;

                entry = new ZipEntry(entryName);

                zipStream.PutNextEntry(entry);

                // Entry names carry the leading '/' from GetArchivePath, so the StringTable name
                // compared here has to match that form.
                if (entryName == StringTable.GetString(-1945883039)) {
                    FileStream input;

                    // When the repair succeeded, the repaired copy saved under the start-up folder
                    // replaces the extracted main part in the archive.
                    if (useRepairedDocument) {
                        repairedPath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945885868));

                        input = new FileStream(repairedPath, FileMode.Open, FileAccess.Read);
                    } else {
                        input = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
                    }

                    byte[] buffer;
                    buffer = new byte[100000];
                    // The main part is copied in chunks of up to 100000 bytes until Read returns
                    // 0. Example: a 250000-byte file is written as 100000, 100000 and 50000 bytes.
                    int count = input.Read(buffer, 0, buffer.Length);

                    while (count != 0) {
                        zipStream.Write(buffer, 0, count);
                        count = input.Read(buffer, 0, buffer.Length);
                    }

                    input.Close();
                } else {
                    FileStream input;
                    input = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);

                    byte[] buffer;
                    // Other files are read into one buffer sized to the whole file length.
                    buffer = new byte[input.Length];

                    input.Read(buffer, 0, buffer.Length);
                    input.Close();

                    zipStream.Write(buffer, 0, buffer.Length);
                }
            }

            foreach (DirectoryInfo subDirectory in directory.GetDirectories()) {
                AddDirectoryToArchive(subDirectory);
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945885761) + ex.Message);
        }
    }

    /// <summary>
    /// Insert missing closing tags.
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    private string FixUnclosedTags(string content) {
        // Walks the text one character at a time and collects the current tag starting at each
        // '<'. At a '>' that is not preceded by '/', an opening tag is pushed in a normalised form
        // and a closing tag is compared with the top of the stack. A closing tag that does not
        // match gets the top's closing form inserted before it. An exception such as Peek on an
        // empty stack is logged, and the text as changed so far is returned.
        try {
            int tagStart;
            tagStart = 0;

            string tag;
            tag = null;

            tagStack.Clear();

            for (int index = 0; index < content.Length; index++) {
                if (content[index] == '<') {
                    tagStart = index;
                    tag = string.Empty;
                }

                // Characters after a '>' also accumulate into tag until the next '<', but tag is
                // only examined at a '>'.
                tag += content[index].ToString();

                if (content[index] == '>' && content[index - 1] != '/') {
                    string[] parts;
                    // parts[0] is the tag up to its first space, so attributes are ignored when
                    // names are compared.
                    parts = tag.Split(' ');

                    if (tag[1] == '/') {
                        string openTag;
                        openTag = tagStack.Peek().ToString();
                        string closeTag;

                        if (parts[0].Contains(StringTable.GetString(-1945885722))) {
                            closeTag = parts[0];
                        } else {
                            closeTag = parts[0] + StringTable.GetString(-1945885722);
                        }

                        // Removing the separator string turns the closing form into the same shape
                        // as the stored opening form, which allows a direct string comparison.
                        closeTag = closeTag.Replace(StringTable.GetString(-1945882961), string.Empty);

                        if (openTag == closeTag) {
                            tagStack.Pop();
                        } else {
                            // The missing closing tag is the stored opening tag with the separator
                            // string inserted after its first character. Example: with A on the
                            // stack below B and the scan reaching A's closing tag, B's closing tag
                            // is inserted in front and B is popped. index then moves to the end of
                            // the inserted text, so A's closing tag is scanned again and now
                            // matches A.
                            string missingTag = openTag.Insert(1, StringTable.GetString(-1945882961));
                            content = content.Insert(tagStart, missingTag);
                            index = tagStart + (missingTag.Length - 1);
                            tagStack.Pop();
                        }
                    } else if (tag != StringTable.GetString(-1945885730)) {
                        string openTag;

                        if (parts[0].Contains(StringTable.GetString(-1945885722))) {
                            openTag = parts[0];
                        } else {
                            openTag = parts[0] + StringTable.GetString(-1945885722);
                        }

                        tagStack.Push(openTag);
                    }
                }
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945886176) + ex.Message + ex.StackTrace);
        }

        return content;
    }

    /// <summary>
    /// Displays the Document.xml file data into the RichTextBox Control.
    /// </summary>
    private void ParseMalformedDocument() {
        // Fallback for text that still does not parse: plain tag-text matching instead of an XML
        // reader. One tag adds a line break. Text between either of two opening tags and the
        // closing text tag is sent to AddFormattedText with every format value null, so the
        // defaults apply. Reading stops at one terminating tag.
        try {
            string tag;
            tag = null;
            string text;
            text = null;
            string size;
            size = null;
            string fontName;
            fontName = null;
            string bold;
            bold = null;
            string italic;
            italic = null;
            string alignment;
            alignment = null;
            string underline;
            underline = null;
            string bullet;
            bullet = null;
            bool inText;
            inText = false;

            bool directRtf;
            directRtf = false;

            for (int index = 0; index < documentXml.Length; index++) {
                if (documentXml[index] == '<') {
                    tag = string.Empty;
                }

                tag += documentXml[index].ToString();

                // inText is still true while the closing tag's characters are read, so they end up
                // in text. The Replace below strips them out again.
                if (inText) {
                    text += documentXml[index].ToString();
                }

                if (documentXml[index] == '>') {
                    // Tags are compared as whole strings, so a tag with attributes or extra
                    // spacing does not match these constants.
                    if (tag == StringTable.GetString(-1945886089)) {
                        source.Invoke(new UpdateCallback(AppendNewLine));
                    }

                    if (tag == StringTable.GetString(-1945886104)) {
                        inText = false;
                        text = text.Replace(StringTable.GetString(-1945886104), string.Empty);
                        AddFormattedText(directRtf, text, size, fontName, bold, italic, alignment, underline, bullet);
                        text = string.Empty;
                    }

                    if (tag == StringTable.GetString(-1945886115) || tag == StringTable.GetString(-1945886127)) {
                        inText = true;
                        text = string.Empty;
                    }

                    if (tag == StringTable.GetString(-1945886034)) {
                        break;
                    }
                }
            }

            // The end marker is appended even when the scan stopped early at the terminating tag.
            source.Invoke(new RefreshCallback(AppendEndMarker));
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945886065) + ex.Message);
        }
    }

    /// <summary>
    /// Evaluate Document.xml
    /// </summary>
    public void ProcessXmlContent() {
        // Renders documentXml into the output box. For a malformed document the user is asked
        // whether to use the tag-scan fallback; answering no returns at once without deleting the
        // working folders. Otherwise the text is streamed through XmlTextReader, with a set of
        // format variables that paragraph and run elements reset and property elements fill in.
        try {
            string size, bold, italic, fontName, alignment, underline, imageFile, caption, bullet;
            size = null;
            bold = null;
            italic = null;
            fontName = null;
            alignment = null;
            underline = null;
            imageFile = null;
            caption = null;
            bullet = null;

            bool directRtf;
            directRtf = false;

            int sectionCount;
            sectionCount = 0;

            if (isMalformed) {
                if (MessageBox.Show(StringTable.GetString(-1945886516), StringTable.GetString(-1945879468), MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Asterisk) == DialogResult.Yes) {
                    ParseMalformedDocument();
                    // LockControls turns off the RTF button and ticks the archive option after a
                    // fallback render.
                    source.Invoke(new ArchiveCallback(LockControls));
                } else {
                    return;
                }
            } else {
                source.Invoke(new ArchiveCallback(UnlockControls));

                StringReader textReader;
                textReader = new StringReader(documentXml);

                XmlTextReader reader;
                reader = new XmlTextReader(textReader);
                reader.XmlResolver = null;

                while (reader.Read()) {
                    XmlNodeType nodeType = reader.NodeType;

                    if (nodeType != XmlNodeType.EndElement) {
                        // An empty element with this name ends rendering after two line breaks;
                        // the elements after it are not read.
                        if (reader.Name == StringTable.GetString(-1945886891) && reader.IsEmptyElement) {
                            sectionCount = sectionCount + 1;
                            source.Invoke(new UpdateCallback(AppendNewLine));
                            source.Invoke(new UpdateCallback(AppendNewLine));
                            break;
                        }

                        //if paragraph tag proceed
                        if (reader.Name == StringTable.GetString(-1945886793)) {
                            size = null;
                            bold = null;
                            italic = null;
                            fontName = null;
                            alignment = null;
                            underline = null;
                            bullet = null;
                            source.Invoke(new UpdateCallback(AppendNewLine));
                        }

                        // Run start resets character formatting but keeps the alignment and bullet
                        // of the enclosing paragraph.
                        if (reader.Name == StringTable.GetString(-1945886803)) {
                            size = null;
                            bold = null;
                            italic = null;
                            fontName = null;
                            underline = null;
                        }

                        //if image tag append the image marker to the output box
                        if (reader.Name == StringTable.GetString(-1945886815)) {
                            source.Invoke(new AddLineCallback(AppendSeparator));
                        }

                        if (reader.Name == StringTable.GetString(-1945886827) && reader.HasAttributes) {
                            bullet = reader.GetAttribute(StringTable.GetString(-1945886844));
                        }

                        if (reader.Name == StringTable.GetString(-1945886728) && reader.HasAttributes) {
                            alignment = reader.GetAttribute(StringTable.GetString(-1945886844));
                        }

                        if (reader.Name == StringTable.GetString(-1945886737) && reader.HasAttributes) {
                            fontName = reader.GetAttribute(StringTable.GetString(-1945886754));
                        }

                        //get font size
                        if (reader.Name == StringTable.GetString(-1945886768) && reader.HasAttributes) {
                            // The attribute holds half-points, so dividing by 2f gives points:
                            // "24" becomes 12 and "21" becomes 10.5. A value that is not an
                            // integer makes Int32.Parse throw, which ends rendering through the
                            // catch and skips the folder cleanup.
                            int halfPoints = Int32.Parse(reader.GetAttribute(StringTable.GetString(-1945886844)));

                            size = (halfPoints / 2f).ToString();
                        }

                        //get bold
                        if (reader.Name == StringTable.GetString(-1945886777)) {
                            bold = StringTable.GetString(-1945887171);
                        }

                        //get italic
                        if (reader.Name == StringTable.GetString(-1945887184)) {
                            italic = StringTable.GetString(-1945887194);
                        }

                        if (reader.Name == StringTable.GetString(-1945887205) && reader.HasAttributes) {
                            underline = reader.GetAttribute(StringTable.GetString(-1945886844));
                        }

                        //for image relation id, such as rId434 etc;
                        if (reader.Name == StringTable.GetString(-1945887215) && reader.HasAttributes) {
                            // The id is resolved through ImageMap. An unknown id gives null, the
                            // concatenation below then yields the bare prefix, and unless a file
                            // with exactly that name exists the default image is used.
                            string relationId = reader.GetAttribute(StringTable.GetString(-1945887230));

                            imageFile = LookupImageFile(relationId);

                            string imagePath = Path.Combine(extractFolder, StringTable.GetString(-1945885242) + imageFile);

                            if (!File.Exists(imagePath) || !IsInsideFolder(extractFolder, imagePath)) {
                                imagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                            }

                            // A file that exists but that Image.FromFile cannot load is also
                            // swapped for the default image.
                            if (IsImageCorrupt(imagePath)) {
                                imagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                            }

                            source.Invoke(new InsertFileCallback(InsertImage), new object[] {
                                              caption, imagePath
                                          });
                        }

                        // Elements carry no value, so in practice only Text nodes are rendered
                        // here. Whitespace nodes between elements have their own node type and are
                        // not passed on.
                        if (reader.Name == StringTable.GetString(-1945887116) || nodeType == XmlNodeType.Text) {
                            if (reader.HasValue) {
                                AddFormattedText(directRtf, reader.Value, size, fontName, bold, italic, alignment, underline, bullet);
                            }
                        }
                    }
                }

                reader.Close();

                if (sectionCount == 0 || sectionCount == 1) {
                    source.Invoke(new RefreshCallback(AppendEndMarker));
                }
            }

            // This cleanup also removes the folder CreateArchive packs, so archiving should happen
            // before rendering when deleteFolders is set.
            if (deleteFolders) {
                //Delete the Newly Created Folders and All Subfolders.
                Directory.Delete(tempFolder, true);
                Directory.Delete(extractFolder, true);
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887126) + ex.Message);
        }
    }

    /// <summary>
    /// Process the File Names into Assigned Hashcode
    /// </summary>
    /// <param name="relationId"></param>
    /// <returns></returns>
    public string LookupImageFile(string relationId) {
        // Returns null for an unknown id. It also returns null when ImageMap has not been built
        // yet or when the id is null, because the resulting exception is caught and logged.
        string fileName;
        fileName = null;

        try {
            if (ImageMap.ContainsKey(relationId)) {
                fileName = ImageMap[relationId].ToString();
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887050) + ex.Message);
        }

        return fileName;
    }

    /// <summary>
    /// Format file names
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public string GetNormalizedExtension(string fileName) {
        // Takes the second dot-separated piece of the name, as GetExtension does, and maps two
        // extension values to the forms used by the listing markers. A name without a dot is
        // logged and gives null.
        string extension;
        extension = null;

        try {
            string[] parts;
            parts = fileName.Split('.');

            extension = parts[1];

            if (extension.Equals(StringTable.GetString(-1945887101), StringComparison.OrdinalIgnoreCase)) {
                extension = StringTable.GetString(-1945883644);
            }

            if (extension.Equals(StringTable.GetString(-1945883525), StringComparison.OrdinalIgnoreCase)) {
                extension = StringTable.GetString(-1945883535);
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945886983) + ex.Message);
        }

        return extension;
    }

    /// <summary>
    /// Renders documentXml into the output box using styles looked up by relationship id in
    /// StyleTable instead of inline formatting elements. It reads with XmlTextReader without
    /// checking isMalformed, so unparsable text throws partway through, is logged with its stack
    /// trace, and leaves the working folders in place.
    /// </summary>
    public void ConvertContentNodes() {
        try {
            string size, bold, italic, fontName, alignment, underline, relationId, imageAttribute, caption, styleKey, bullet;
            size = null;
            bold = null;
            italic = null;
            fontName = null;
            alignment = null;
            underline = null;
            relationId = null;
            imageAttribute = null;
            caption = null;
            styleKey = null;
            bullet = null;

            bool directRtf;
            directRtf = false;

            int sectionCount;
            sectionCount = 0;

            ArrayList relationIds;
            relationIds = new ArrayList();

            StringReader textReader;
            textReader = new StringReader(documentXml);

            XmlTextReader reader;
            reader = new XmlTextReader(textReader);
            reader.XmlResolver = null;

            while (reader.Read()) {
                XmlNodeType nodeType = reader.NodeType;

                // End tags of either paragraph element add a line break, while their start tags
                // reset the collected ids and formats.
                if (reader.Name == StringTable.GetString(-1945887028) && nodeType == XmlNodeType.EndElement) {
                    source.Invoke(new UpdateCallback(AppendNewLine));
                }

                if (reader.Name == StringTable.GetString(-1945887039) && nodeType == XmlNodeType.EndElement) {
                    source.Invoke(new UpdateCallback(AppendNewLine));
                }

                if (nodeType != XmlNodeType.EndElement) {
                    // Reaching this element ends the pass, so elements after it are not rendered.
                    if (reader.Name == StringTable.GetString(-1945886012)) {
                        sectionCount++;
                        break;
                    }

                    if ((reader.Name == StringTable.GetString(-1945887438)) && (nodeType == XmlNodeType.Element)) {
                        source.Invoke(new AddParagraphCallback(DisableBullets));
                        source.Invoke(new UpdateCallback(AppendNewLine));
                    }

                    // These two empty elements append the same separator and empty-line marker
                    // texts that BuildRtfFromXml writes into the RTF file.
                    if (reader.Name == StringTable.GetString(-1945887457) && reader.IsEmptyElement) {
                        source.Invoke(new AddLineCallback(AppendSeparator));
                    }

                    if (reader.Name == StringTable.GetString(-1945887474) && reader.IsEmptyElement) {
                        source.Invoke(new AddItemCallback(AppendEmptyLineMarker));
                    }

                    // Only these element names and text nodes take part in style and image
                    // handling; all other nodes are passed over.
                    if ((reader.Name == StringTable.GetString(-1945887116)) || (reader.Name == StringTable.GetString(-1945887028)) ||
                        (reader.Name == StringTable.GetString(-1945887039)) || (reader.Name == StringTable.GetString(-1945887485)) ||
                        (reader.Name == StringTable.GetString(-1945887398)) || (nodeType == XmlNodeType.Text)) {
                        if (reader.Name == StringTable.GetString(-1945887028) && reader.IsEmptyElement) {
                            source.Invoke(new AddParagraphCallback(DisableBullets));
                            source.Invoke(new UpdateCallback(AppendNewLine));
                        }

                        // A paragraph start begins a new scope: ids gathered in the previous
                        // paragraph no longer apply.
                        if (reader.Name == StringTable.GetString(-1945887028) || reader.Name == StringTable.GetString(-1945887039)) {
                            relationIds.Clear();

                            size = null;
                            bold = null;
                            italic = null;
                            fontName = null;
                            alignment = null;
                            underline = null;
                            relationId = null;
                            styleKey = null;
                            bullet = null;
                        }

                        //Inserting a Image from the Hashtable.
                        if (reader.HasAttributes) {
                            // Every attribute-bearing element in the set may add an id, so a text
                            // node can be styled by several ids gathered since the paragraph
                            // began.
                            relationId = reader.GetAttribute(StringTable.GetString(-1945886576));

                            if (reader.Name == StringTable.GetString(-1945887485)) {
                                caption = reader.GetAttribute(StringTable.GetString(-1945887376));
                            }

                            //Add All the Relationships to the ArrayList.
                            if (relationId != null) {
                                relationIds.Add(relationId);
                            }

                            if (reader.Name == StringTable.GetString(-1945887398)) {
                                imageAttribute = reader.GetAttribute(StringTable.GetString(-1945887413));
                                // The image path attribute is taken relative to the extract root.
                                // Missing, outside or unreadable files fall back to the default
                                // image.
                                string imagePath = Path.Combine(extractFolder, imageAttribute);

                                if (!File.Exists(imagePath) || !IsInsideFolder(extractFolder, imagePath)) {
                                    imagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                                }

                                if (IsImageCorrupt(imagePath)) {
                                    imagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                                }

                                source.Invoke(new InsertFileCallback(InsertImage), new object[] {
                                                  caption, imagePath
                                              });
                            }
                        }

                        if (reader.HasValue) {
                            bool plainText;
                            plainText = true;

                            ParagraphStyle style;

                            // The ids are applied in the order they were collected, so a later id
                            // overrides an earlier one. A null field is not equal to string.Empty
                            // and also overwrites, leaving a null that AddFormattedText turns into
                            // a default.
                            foreach (string id in relationIds) {
                                if (StyleTable.ContainsKey(id)) {
                                    plainText = false;
                                    style = (ParagraphStyle)StyleTable[id];

                                    if (style.Size != string.Empty) {
                                        size = style.Size;
                                    }

                                    if (style.Bold != string.Empty) {
                                        bold = style.Bold;
                                    }

                                    if (style.Italic != string.Empty) {
                                        italic = style.Italic;
                                    }

                                    if (style.FontName != string.Empty) {
                                        fontName = style.FontName;
                                    }

                                    if (style.Alignment != string.Empty) {
                                        alignment = style.Alignment;
                                    }

                                    if (style.Underline != string.Empty) {
                                        underline = style.Underline;
                                    }

                                    if (style.Reference != string.Empty) {
                                        styleKey = style.Reference;
                                    }
                                }
                            }

                            // run always; tags without attribute relId missing from hashtable.
                            if (plainText) {
                                source.Invoke(new AddTextCallback(AppendPlainText), new object[] {
                                                  reader.Value
                                              });
                            } else {
                                TextHolder holder;

                                // The bullet comes from StyleMap through the last non-empty
                                // Reference seen; when no entry matches, the bullet from earlier
                                // in the paragraph stays.
                                if (styleKey != null && StyleMap.Contains(styleKey)) {
                                    holder = (TextHolder)StyleMap[styleKey];
                                    bullet = holder.Text;
                                }

                                AddFormattedText(directRtf, reader.Value, size, fontName, bold, italic, alignment, underline, bullet);
                            }
                        }
                    }
                }
            }

            reader.Close();

            if (sectionCount == 0 || sectionCount == 1) {
                source.Invoke(new RefreshCallback(AppendEndMarker));
            }

            if (deleteFolders) {
                Directory.Delete(tempFolder, true);
                Directory.Delete(extractFolder, true);
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887304) + ex.Message);
            logger.Error(StringTable.GetString(-1945887352) + ex.StackTrace);
        }
    }

    /// <summary>
    /// RTF counterpart of ProcessXmlContent. It reads the same inline formatting elements, but with
    /// directRtf set, so AddFormattedText writes through AddStyledRtfText. Unlike the box version
    /// it does not stop at the section element and does not delete folders. For a malformed
    /// document it uses BuildRtfFromTags without asking.
    /// </summary>
    public void BuildRtfDocument(string folder) {
        try {
            string size, bold, italic, fontName, alignment, underline, imageFile, bullet;
            size = null;
            bold = null;
            italic = null;
            fontName = null;
            alignment = null;
            underline = null;
            imageFile = null;
            bullet = null;

            bool directRtf;
            directRtf = true;

            // The time stamp makes the name unique per build. The name and path are kept in fields
            // so CopyRtfOutput can copy the file later.
            rtfFileName = StringTable.GetString(-1945887246) + DateTime.Now + StringTable.GetString(-1945887262);

            rtfFileName = SanitizeFileName(rtfFileName);

            rtfFilePath = Path.Combine(folder, rtfFileName);

            RtfOutput = new RtfDocument(rtfFilePath);
            TextFormat = new RtfTextFormat();

            if (isMalformed) {
                BuildRtfFromTags();
            } else {
                StringReader textReader;
                textReader = new StringReader(documentXml);

                XmlTextReader reader;
                reader = new XmlTextReader(textReader);
                reader.XmlResolver = null;

                while (reader.Read()) {
                    XmlNodeType nodeType = reader.NodeType;

                    if (nodeType != XmlNodeType.EndElement) {
                        //Check for newline/paragraph
                        if (reader.Name == StringTable.GetString(-1945886793)) {
                            size = null;
                            bold = null;
                            italic = null;
                            fontName = null;
                            alignment = null;
                            underline = null;
                            bullet = null;

                            //insert new paragraph gap
                            RtfOutput.AddNewLine();
                            RtfOutput.AddNewLine();
                        }

                        if (reader.Name == StringTable.GetString(-1945886803)) {
                            size = null;
                            bold = null;
                            italic = null;
                            fontName = null;
                            underline = null;
                        }

                        //Check for image tag
                        if (reader.Name == StringTable.GetString(-1945886815)) {
                            RtfOutput.AddText(StringTable.GetString(-1945887271));
                        }

                        if (reader.Name == StringTable.GetString(-1945886827) && reader.HasAttributes) {
                            bullet = reader.GetAttribute(StringTable.GetString(-1945886844));
                        }

                        if (reader.Name == StringTable.GetString(-1945886728) && reader.HasAttributes) {
                            alignment = reader.GetAttribute(StringTable.GetString(-1945886844));
                        }

                        if (reader.Name == StringTable.GetString(-1945886737) && reader.HasAttributes) {
                            fontName = reader.GetAttribute(StringTable.GetString(-1945886754));
                        }

                        if (reader.Name == StringTable.GetString(-1945886768) && reader.HasAttributes) {
                            int halfPoints = Int32.Parse(reader.GetAttribute(StringTable.GetString(-1945886844)));

                            size = (halfPoints / 2f).ToString();
                        }

                        if (reader.Name == StringTable.GetString(-1945886777)) {
                            bold = StringTable.GetString(-1945887171);
                        }

                        if (reader.Name == StringTable.GetString(-1945887184)) {
                            italic = StringTable.GetString(-1945887194);
                        }

                        if (reader.Name == StringTable.GetString(-1945887205) && reader.HasAttributes) {
                            underline = reader.GetAttribute(StringTable.GetString(-1945886844));
                        }

                        if (reader.Name == StringTable.GetString(-1945887215) && reader.HasAttributes) {
                            string relationId = reader.GetAttribute(StringTable.GetString(-1945887230));
                            imageFile = LookupImageFile(relationId);
                            string imagePath = Path.Combine(extractFolder, StringTable.GetString(-1945885242) + imageFile);

                            if (!File.Exists(imagePath) || !IsInsideFolder(extractFolder, imagePath)) {
                                imagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                            }

                            if (IsImageCorrupt(imagePath)) {
                                imagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                            }

                            AddRtfImage(imagePath);
                        }

                        if (reader.Name == StringTable.GetString(-1945887116) || nodeType == XmlNodeType.Text) {
                            if (reader.HasValue) {
                                AddFormattedText(directRtf, reader.Value, size, fontName, bold, italic, alignment, underline, bullet);
                            }
                        }
                    }
                }

                reader.Close();
            }

            // Close writes the RTF document to rtfFilePath. When an earlier exception jumps to the
            // catch, this line is skipped.
            RtfOutput.Close();
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887284) + ex.Message);
        }
    }

    /// <summary>
    /// Same tag-text scan as ParseMalformedDocument, but written into RtfOutput and with no
    /// terminating tag, so the whole text is scanned. It uses RtfOutput and TextFormat as they are
    /// and does not close the document, so it depends on BuildRtfDocument to create and close them.
    /// </summary>
    public void BuildRtfFromTags() {
        try {
            string tag;
            tag = null;
            string text;
            text = null;
            string size;
            size = null;
            string fontName;
            fontName = null;
            string bold;
            bold = null;
            string italic;
            italic = null;
            string alignment;
            alignment = null;
            string underline;
            underline = null;
            string bullet;
            bullet = null;
            bool inText;
            inText = false;

            bool directRtf;
            directRtf = true;

            for (int index = 0; index < documentXml.Length; index++) {
                if (documentXml[index] == '<') {
                    tag = string.Empty;
                }

                tag += documentXml[index].ToString();

                if (inText) {
                    text += documentXml[index].ToString();
                }

                if (documentXml[index] == '>') {
                    if (tag == StringTable.GetString(-1945886089)) {
                        RtfOutput.AddNewLine();
                    }

                    if (tag == StringTable.GetString(-1945886104)) {
                        inText = false;
                        text = text.Replace(StringTable.GetString(-1945886104), string.Empty);
                        AddFormattedText(directRtf, text, size, fontName, bold, italic, alignment, underline, bullet);
                        text = string.Empty;
                    }

                    if (tag == StringTable.GetString(-1945886115) || tag == StringTable.GetString(-1945886127)) {
                        inText = true;
                        text = string.Empty;
                    }
                }
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887714) + ex.Message);
        }
    }

    /// <summary>
    /// RTF counterpart of ConvertContentNodes, with styles taken from StyleTable by relationship
    /// id. It creates and closes its own RTF file, reads the whole document without a section stop,
    /// and leaves the working folders alone. Text without a known id goes through AddPlainRtfText.
    /// </summary>
    public void BuildRtfFromXml(string folder) {
        try {
            string size, bold, italic, fontName, alignment, underline, relationId, imageAttribute, styleKey, bullet;
            size = null;
            bold = null;
            italic = null;
            fontName = null;
            alignment = null;
            underline = null;
            relationId = null;
            imageAttribute = null;
            styleKey = null;
            bullet = null;

            bool directRtf;
            directRtf = true;

            ArrayList relationIds;
            relationIds = new ArrayList();

            StringReader textReader;
            textReader = new StringReader(documentXml);

            XmlTextReader reader;
            reader = new XmlTextReader(textReader);
            reader.XmlResolver = null;

            rtfFileName = StringTable.GetString(-1945887246) + DateTime.Now + StringTable.GetString(-1945887262);

            rtfFileName = SanitizeFileName(rtfFileName);

            rtfFilePath = Path.Combine(folder, rtfFileName);

            RtfOutput = new RtfDocument(rtfFilePath);
            TextFormat = new RtfTextFormat();

            while (reader.Read()) {
                XmlNodeType nodeType = reader.NodeType;

                if (reader.Name == StringTable.GetString(-1945887028) && nodeType == XmlNodeType.EndElement) {
                    RtfOutput.AddNewLine();
                }

                if (reader.Name == StringTable.GetString(-1945887039) && nodeType == XmlNodeType.EndElement) {
                    RtfOutput.AddNewLine();
                }

                if (nodeType != XmlNodeType.EndElement) {
                    // Element starts with this name add a line break but do not reset bullets,
                    // unlike the box version.
                    if (reader.Name == StringTable.GetString(-1945887438) && nodeType == XmlNodeType.Element) {
                        RtfOutput.AddNewLine();
                    }

                    if (reader.Name == StringTable.GetString(-1945887457) && reader.IsEmptyElement) {
                        RtfOutput.AddText(StringTable.GetString(-1945887271));
                    }

                    if (reader.Name == StringTable.GetString(-1945887474) && reader.IsEmptyElement) {
                        RtfOutput.AddText(StringTable.GetString(-1945881768));
                    }

                    // This set differs slightly from the box version: it includes one extra
                    // element name and leaves out the one the box version uses for plain values.
                    if ((reader.Name == StringTable.GetString(-1945887028)) ||
                        (reader.Name == StringTable.GetString(-1945887039)) || (reader.Name == StringTable.GetString(-1945887631)) ||
                        (reader.Name == StringTable.GetString(-1945887485)) || (reader.Name == StringTable.GetString(-1945887398)) || (nodeType == XmlNodeType.Text)) {
                        if (reader.Name == StringTable.GetString(-1945887028) && reader.IsEmptyElement) {
                            RtfOutput.AddNewLine();
                        }

                        if (reader.Name == StringTable.GetString(-1945887028) || reader.Name == StringTable.GetString(-1945887039)) {
                            relationIds.Clear();

                            size = null;
                            bold = null;
                            italic = null;
                            fontName = null;
                            alignment = null;
                            underline = null;
                            relationId = null;
                            styleKey = null;
                            bullet = null;
                        }

                        if (reader.HasAttributes) {
                            relationId = reader.GetAttribute(StringTable.GetString(-1945886576));

                            if (relationId != null) {
                                relationIds.Add(relationId);
                            }

                            if (reader.Name == StringTable.GetString(-1945887398)) {
                                imageAttribute = reader.GetAttribute(StringTable.GetString(-1945887413));
                                string imagePath = Path.Combine(extractFolder, imageAttribute);

                                if (!File.Exists(imagePath) || !IsInsideFolder(extractFolder, imagePath)) {
                                    imagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                                }

                                if (IsImageCorrupt(imagePath)) {
                                    imagePath = Path.Combine(Application.StartupPath, StringTable.GetString(-1945884814));
                                }

                                AddRtfImage(imagePath);
                            }
                        }

                        if (reader.HasValue) {
                            bool plainText;
                            plainText = true;

                            ParagraphStyle style;

                            foreach (string id in relationIds) {
                                if (StyleTable.ContainsKey(id)) {
                                    plainText = false;
                                    style = (ParagraphStyle)StyleTable[id];

                                    if (style.Size != string.Empty) {
                                        size = style.Size;
                                    }

                                    if (style.Bold != string.Empty) {
                                        bold = style.Bold;
                                    }

                                    if (style.Italic != string.Empty) {
                                        italic = style.Italic;
                                    }

                                    if (style.FontName != string.Empty) {
                                        fontName = style.FontName;
                                    }

                                    if (style.Alignment != string.Empty) {
                                        alignment = style.Alignment;
                                    }

                                    if (style.Underline != string.Empty) {
                                        underline = style.Underline;
                                    }

                                    if (style.Reference != string.Empty) {
                                        styleKey = style.Reference;
                                    }
                                }
                            }

                            // run always; tags without attribute relId missing from hashtable.
                            if (plainText) {
                                AddPlainRtfText(reader.Value);
                            } else {
                                TextHolder holder;

                                if (styleKey != null && StyleMap.Contains(styleKey)) {
                                    holder = (TextHolder)StyleMap[styleKey];
                                    bullet = holder.Text;
                                }

                                AddFormattedText(directRtf, reader.Value, size, fontName, bold, italic, alignment, underline, bullet);
                            }
                        }
                    }
                }
            }

            reader.Close();
            RtfOutput.Close();
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887284) + ex.Message);
        }
    }

    /// <summary>
    /// Apply the default values and send the text to the output box or the RTF document.
    /// </summary>
    /// <param name="directRtf"></param>
    /// <param name="text"></param>
    /// <param name="size"></param>
    /// <param name="fontName"></param>
    /// <param name="bold"></param>
    /// <param name="style"></param>
    /// <param name="alignment"></param>
    /// <param name="underline"></param>
    /// <param name="bullet"></param>
    private void AddFormattedText(bool directRtf, string text, string size, string fontName, string bold, string style, string alignment, string underline, string bullet) {
        // Fills in defaults for null values and then hands the text to either the output box or
        // the RTF document. The parameter named style receives the italic value from every caller.
        try {
            float fontSize;
            fontSize = 0f;

            // The size text has a StringTable suffix stripped before float.Parse. Sizes built
            // elsewhere in this class use the current culture's float ToString, and float.Parse
            // reads with the same culture, so a value such as 10.5 round-trips. Text that is not a
            // number throws, and the run is logged and dropped.
            if (size == null) {
                size = StringTable.GetString(-1945887647);
                size = size.Replace(StringTable.GetString(-1945887660), string.Empty);
                fontSize = float.Parse(size);
            } else {
                size = size.Replace(StringTable.GetString(-1945887660), string.Empty);
                fontSize = float.Parse(size);
            }

            if (alignment == null) {
                alignment = StringTable.GetString(-1945887667);
            }

            // bold is not given a default and stays null. The style checks downstream then take
            // the non-bold branches.
            if (style == null) {
                style = StringTable.GetString(-1945887680);
            }

            if (fontName == null) {
                fontName = StringTable.GetString(-1945887566);
            }

            // A matching underline value replaces the style outright, so italic is dropped from
            // underlined text.
            if (underline == StringTable.GetString(-1945887578)) {
                style = StringTable.GetString(-1945887589);
            }

            if (!directRtf) {
                // Invoke runs AppendStyledText on the form's UI thread with these seven arguments
                // in the order of AddStyledTextCallback.
                source.Invoke(new AddStyledTextCallback(AppendStyledText), text, fontSize, fontName, bold, style, alignment, bullet);
            }

            if (directRtf) {
                AddStyledRtfText(text, fontSize, fontName, bold, style, alignment, bullet);
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887605) + ex.Message);
        }
    }

    /// <summary>
    /// Append plain text to the output box.
    /// </summary>
    /// <param name="text"></param>
    private void AppendPlainText(string text) {
        // Writes text with a fixed font, size 10, regular style, left alignment and no bullet,
        // ignoring any style collected for it. Assigning SelectedText inserts the text at the
        // current selection using the selection settings made just before.
        try {
            source.OutputBox.SelectionAlignment = HorizontalAlignment.Left;
            source.OutputBox.SelectionFont = new Font(StringTable.GetString(-1945887566), 10, FontStyle.Regular);
            source.OutputBox.SelectionBullet = false;

            source.OutputBox.SelectedText = text;
            source.OutputBox.AppendText(source.OutputBox.SelectedText + Environment.NewLine);
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887533) + ex.Message);
        }
    }

    /// <summary>
    /// Every flag is reset because TextFormat is shared and may still hold the settings of the
    /// previous styled run.
    /// </summary>
    private void AddPlainRtfText(string text) {
        try {
            TextFormat.font = StringTable.GetString(-1945887566);
            TextFormat.size = 10;
            TextFormat.bold = false;
            TextFormat.italic = false;
            TextFormat.underline = false;
            RtfOutput.AddText(text, TextFormat);
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887965) + ex.Message);
        }
    }

    /// <summary>
    /// Clears the style flags on the shared format, then loads the image once only to read its
    /// Width and Height. The image is disposed before AddImage so the file is not held open. A line
    /// break follows each image.
    /// </summary>
    private void AddRtfImage(string imagePath) {
        try {
            int height, width;
            height = 0;
            width = 0;

            TextFormat.underline = false;
            TextFormat.italic = false;
            TextFormat.bold = false;

            Image image = Image.FromFile(imagePath);

            height = image.Height;
            width = image.Width;
            image.Dispose();

            RtfOutput.AddImage(imagePath, width, height);

            RtfOutput.AddNewLine();
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887885) + ex.Message);
        }
    }

    /// <summary>
    /// Retrieve an Image from the path to the Image,Assign a specified Alignment(Bullet) and place it into the Output RichText Box.
    /// </summary>
    /// <param name="caption"></param>
    /// <param name="imagePath"></param>
    private void InsertImage(string caption, string imagePath) {
        // The image reaches the output box through the clipboard, so whatever the user had copied
        // is replaced and then cleared. Clipboard calls need an STA thread; callers reach this
        // method through source.Invoke, which runs it on the form's thread.
        try {
            string alignment;
            alignment = null;

            Image image;
            image = Image.FromFile(imagePath);

            Clipboard.SetImage(image);

            if (alignment == StringTable.GetString(-1945887931)) {
                source.OutputBox.SelectionAlignment = HorizontalAlignment.Center;
            } else if (alignment == StringTable.GetString(-1945887818)) {
                source.OutputBox.SelectionAlignment = HorizontalAlignment.Right;
            } else if (alignment == StringTable.GetString(-1945887830)) {
                source.OutputBox.SelectionAlignment = HorizontalAlignment.Left;
            } else {
                source.OutputBox.SelectionAlignment = HorizontalAlignment.Left;
            }

            source.OutputBox.Paste();
            Clipboard.Clear();
            source.OutputBox.AppendText(Environment.NewLine);
            image.Dispose();
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945887839) + ex.Message);
        }
    }

    /// <summary>
    /// Turns bullets off first so the marker is not shown as a list item.
    /// </summary>
    private void AppendEndMarker() {
        try {
            source.OutputBox.SelectionBullet = false;
            source.OutputBox.AppendText(Environment.NewLine);
            source.OutputBox.AppendText(StringTable.GetString(-1945887761));
            source.OutputBox.AppendText(Environment.NewLine);
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945888147) + ex.Message);
        }
    }

    /// <summary>
    /// Check if an Image exists and it is not corrupted.
    /// </summary>
    /// <param name="imagePath"></param>
    /// <returns></returns>
    private bool IsImageCorrupt(string imagePath) {
        // Returns true when Image.FromFile throws, which covers missing files as well as
        // unreadable ones. The loaded image is disposed at once to release the file lock.
        bool corrupt = false;

        try {
            Image image = Image.FromFile(imagePath);
            corrupt = false;

            image.Dispose();
        } catch {
            corrupt = true;
        }

        return corrupt;
    }

    /// <summary>
    /// Append text with the given font, style, alignment and bullet to the output box.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="size"></param>
    /// <param name="fontName"></param>
    /// <param name="bold"></param>
    /// <param name="style"></param>
    /// <param name="alignment"></param>
    /// <param name="bullet"></param>
    private void AppendStyledText(string text, float size, string fontName, string bold, string style, string alignment, string bullet) {
        // Alignment is applied to the selection only for three known values; any other value
        // leaves the previous alignment in effect. A matching bullet value turns bullets on with a
        // 30-pixel indent, and anything else turns them off. The font comes from the first branch
        // that matches bold and style, and a style matching none of the six branches appends
        // nothing.
        try {
            if (alignment == StringTable.GetString(-1945887931)) {
                source.OutputBox.SelectionAlignment = HorizontalAlignment.Center;
            }

            if (alignment == StringTable.GetString(-1945888072)) {
                source.OutputBox.SelectionAlignment = HorizontalAlignment.Right;
            }

            if (alignment == StringTable.GetString(-1945887667)) {
                source.OutputBox.SelectionAlignment = HorizontalAlignment.Left;
            }

            if (bullet == StringTable.GetString(-1945888084)) {
                source.OutputBox.BulletIndent = 30;
                source.OutputBox.SelectionBullet = true;
            } else {
                source.OutputBox.SelectionBullet = false;
            }

            if (bold == StringTable.GetString(-1945887171) && style == StringTable.GetString(-1945887680)) {
                // A Font with a size of zero or less throws; the exception is logged and the text
                // is not shown.
                source.OutputBox.SelectionFont = new Font(fontName, size, FontStyle.Bold);
                source.OutputBox.SelectedText = text;
                source.OutputBox.AppendText(source.OutputBox.SelectedText);
            } else if (bold == StringTable.GetString(-1945887171) && style == StringTable.GetString(-1945887194)) {
                source.OutputBox.SelectionFont = new Font(fontName, size, FontStyle.Bold | FontStyle.Italic);
                source.OutputBox.SelectedText = text;
                source.OutputBox.AppendText(source.OutputBox.SelectedText);
            } else if (bold == StringTable.GetString(-1945887171) && style == StringTable.GetString(-1945887589)) {
                source.OutputBox.SelectionFont = new Font(fontName, size, FontStyle.Bold | FontStyle.Underline);
                source.OutputBox.SelectedText = text;
                source.OutputBox.AppendText(source.OutputBox.SelectedText);
            } else if (style == StringTable.GetString(-1945887194)) {
                source.OutputBox.SelectionFont = new Font(fontName, size, FontStyle.Italic);
                source.OutputBox.SelectedText = text;
                source.OutputBox.AppendText(source.OutputBox.SelectedText);
            } else if (style == StringTable.GetString(-1945887680)) {
                source.OutputBox.SelectionFont = new Font(fontName, size, FontStyle.Regular);
                source.OutputBox.SelectedText = text;
                source.OutputBox.AppendText(source.OutputBox.SelectedText);
            } else if (style == StringTable.GetString(-1945887589)) {
                source.OutputBox.SelectionFont = new Font(fontName, size, FontStyle.Underline);
                source.OutputBox.SelectedText = text;
                source.OutputBox.AppendText(source.OutputBox.SelectedText);
            }
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945888104) + ex.Message);
        }
    }

    /// <summary>
    /// Add text with the given font and style to the RTF document.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="size"></param>
    /// <param name="fontName"></param>
    /// <param name="bold"></param>
    /// <param name="style"></param>
    /// <param name="alignment"></param>
    /// <param name="bullet"></param>
    public void AddStyledRtfText(string text, float size, string fontName, string bold, string style, string alignment, string bullet) {
        // Resets the shared format, sets font and size, and then sets flags using the same branch
        // order as AppendStyledText. The (int) cast truncates, so 10.5 becomes 10. Unlike the box
        // path, text with an unmatched style is still written as plain text. Alignment and bullet
        // are accepted but not applied.
        try {
            TextFormat.font = fontName;
            TextFormat.size = (int)size;
            TextFormat.bold = false;
            TextFormat.italic = false;
            TextFormat.underline = false;

            if (bold == StringTable.GetString(-1945887171) && style == StringTable.GetString(-1945887680)) {
                TextFormat.bold = true;
            } else if (bold == StringTable.GetString(-1945887171) && style == StringTable.GetString(-1945887194)) {
                TextFormat.bold = true;
                TextFormat.italic = true;
            } else if (bold == StringTable.GetString(-1945887171) && style == StringTable.GetString(-1945887589)) {
                TextFormat.bold = true;
                TextFormat.underline = true;
            } else if (style == StringTable.GetString(-1945887194)) {
                TextFormat.italic = true;
            } else if (style == StringTable.GetString(-1945887680)) {
                TextFormat.bold = false;
                TextFormat.italic = false;
                TextFormat.underline = false;
            } else if (style == StringTable.GetString(-1945887589)) {
                TextFormat.underline = true;
            }

            RtfOutput.AddText(text, TextFormat);
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945888024) + ex.Message);
        }
    }

    /// <summary>
    /// CreateArchive logs its own errors, so this catch only sees failures outside it.
    /// </summary>
    public void SaveArchive(string folder) {
        try {
            CreateArchive(folder);
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945888063) + ex.Message);
        }
    }

    /// <summary>
    /// Copies the last built RTF file under the same name into another folder, overwriting a file
    /// that is already there. Before any build the path is empty, and the resulting exception is
    /// logged.
    /// </summary>
    public void CopyRtfOutput(string folder) {
        try {
            File.Copy(rtfFilePath, Path.Combine(folder, rtfFileName), true);
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945888489) + ex.Message);
        }
    }

    /// <summary>
    /// Process the Filenames into foldernames.
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public string SanitizeFileName(string fileName) {
        // The three replacements run in order, and each sees the output of the one before. A null
        // name throws, is logged, and null is returned.
        try {
            fileName = fileName.Replace(StringTable.GetString(-1945882961), StringTable.GetString(-1945888403));
            fileName = fileName.Replace(StringTable.GetString(-1945881768), StringTable.GetString(-1945888411));
            fileName = fileName.Replace(StringTable.GetString(-1945878913), StringTable.GetString(-1945888403));
        } catch (Exception ex) {
            logger.Error(StringTable.GetString(-1945888419) + ex.Message);
        }

        return fileName;
    }

    public void DisableView() {
        source.Enabled = false;
    }

    public void EnableView() {
        source.Enabled = true;
    }

    public void ClearText() {
        source.OutputBox.Text = string.Empty;
    }

    /// <summary>
    /// Bullets are turned off after the break so a new paragraph starts unbulleted unless
    /// AppendStyledText turns them back on.
    /// </summary>
    public void AppendNewLine() {
        source.OutputBox.AppendText(Environment.NewLine);
        source.OutputBox.SelectionBullet = false;
    }

    public void AppendSeparator() {
        source.OutputBox.AppendText(StringTable.GetString(-1945887271));
    }

    public void AppendEmptyLineMarker() {
        source.OutputBox.AppendText(StringTable.GetString(-1945881768));
    }

    public void DisableBullets() {
        source.OutputBox.SelectionBullet = false;
    }

    public void AppendBlankLine() {
        source.OutputBox.AppendText(Environment.NewLine);
        source.OutputBox.AppendText(StringTable.GetString(-1945888338) + Environment.NewLine);
        source.OutputBox.AppendText(Environment.NewLine);
    }

    /// <summary>
    /// Used after a fallback render, when the result is not offered for RTF export and the archive
    /// option is selected instead.
    /// </summary>
    public void LockControls() {
        source.RtfButton.Enabled = false;
        source.ArchiveOption.Checked = true;
    }

    public void UnlockControls() {
        source.RtfButton.Enabled = true;
    }

    /// <summary>
    /// These delegate types match the signatures of the helpers passed to source.Invoke. Invoke
    /// checks the argument array against the delegate, so a change to a helper's parameters needs
    /// the matching delegate changed too.
    /// </summary>
    public delegate void ResetCallback();

    public delegate void ReceiveXmlCallback();

    public delegate void UpdateCallback();

    public delegate void AddParagraphCallback();

    public delegate void AddItemCallback();

    public delegate void AddLineCallback();

    public delegate void ClearCallback();

    public delegate void AddTextCallback(string text);

    public delegate void InsertFileCallback(string caption, string imagePath);

    public delegate void RefreshCallback();

    public delegate void CloseCallback();

    public delegate void ArchiveCallback();

    /// <summary>
    /// Parameter order here fixes the order of the argument list in the Invoke call inside
    /// AddFormattedText.
    /// </summary>
    public delegate void AddStyledTextCallback(string text, float size, string fontName, string bold, string style, string alignment, string bullet);
}
