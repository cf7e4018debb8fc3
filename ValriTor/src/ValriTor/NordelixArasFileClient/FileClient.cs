/*
 * Runs one file transfer between a local exchange directory and the PDM server, either downloading
 * the listed File items or uploading local files and linking them to CAD business items. The
 * static Execute entry casts the call state. The instance Execute then checks the format string
 * and action, reads the list file from the exchange directory, logs in, and dispatches to the
 * download or upload path. Both paths collect one ResultFileInfo per outcome into a shared list,
 * which is finally written as an XML result file in the exchange directory. Any exception that
 * escapes writes a SOAP fault response file instead and yields return code 2.
 */
using Aras.LORDEREL;
using ValriTor.FileClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;

namespace ValriTor.NordelixArasFileClient
{
    /// <summary>
    /// Holds only the call options. The session comes from the base class and is used for logging,
    /// login and all server queries.
    /// </summary>
    public class FileClient : NordelixCommonClient
    {
        /// <summary>
        /// Set once in the constructor. Every method reads paths, flags and CatiaVersion from here.
        /// </summary>
        private readonly FileClientCallState _Options;

        /// <summary>
        /// Call options for one file client run. Apart from the derived CreateThumbnails flag,
        /// every setting here is held as a string.
        /// </summary>
        [Serializable]
    public class FileClientCallState : NordelixArasMethodCallState
        {
            public string FileListFile { get; set; }

            public string ShowDebugDialogs { get; set; }

            public string CftMode { get; set; }

            public string IsFcsEnabled { get; set; }

            public string VersionObjectCheckInMode { get; set; }

            public string CheckInOutFormat { get; set; }

            public string ExternalAuthentication { get; set; }

            public string CatiaFileClass { get; set; }

            /// <summary>
            /// Derived, not stored: thumbnails are on whenever CreateThumbnailsTypes is non-empty,
            /// so setting that list to null or empty turns them off.
            /// </summary>
            public bool CreateThumbnails
            {
                get { return !string.IsNullOrEmpty(CreateThumbnailsTypes); }
            }

            /// <summary>
            /// Pipe-separated extensions. UploadFile trims the dot from the uploaded extension and
            /// looks for it as a substring of this string, so "CATPart" is found in the default
            /// value.
            /// </summary>
            public string CreateThumbnailsTypes { get; set; }

            public string CatiaVersion { get; set; }

            /// <summary>
            /// Defaults to CATPart and CATDrawing, so thumbnails are enabled unless a caller clears
            /// the list.
            /// </summary>
            public FileClientCallState()
            {
                CreateThumbnailsTypes = ".CATPart|.CATDrawing";
            }

            /// <summary>
            /// Extends the base text with the action and the list file name.
            /// </summary>
            public override string ToString()
            {
                return string.Format(" {0} {1} {2}", base.ToString(), Action, FileListFile);
            }
        }

        /// <summary>
        /// Static entry point with the shape of the NordelixMethod delegate. The cast throws
        /// InvalidCastException for any other call-state type. The run's return code, 0 or 2, is
        /// stored in Options.Result.
        /// </summary>
        public static void Execute(NordelixSession Session, NordelixMethodCallState Options)
        {
            FileClient fileClient = new FileClient(Session, (FileClientCallState) Options);
            Options.Result = fileClient.Execute();
        }

        /// <summary>
        /// Private, so instances are only made through the static Execute.
        /// </summary>
        private FileClient(NordelixSession Session, FileClientCallState Options) : base(Session)
        {
            _Options = Options;
        }

        /// <summary>
        /// Exectues the client
        /// </summary>
        private int Execute()
        {
            // The log file is set before any logging, so every entry from this run goes to
            // NordelixFileClientLog.txt in the log directory.
            Session.SetLogFile(_Options.LogDirectory, "NordelixFileClientLog.txt");

            NordelixArasCommon.XmlUtil xmlUtil = new NordelixArasCommon.XmlUtil();
            xmlUtil.SetDebugWriter(Session._DebugWriter);

            // Any exception below ends in one of the catches, which writes a fault response file
            // and returns 2. The finally flushes the debug writer on every path.
            try
            {
                Session.Log("FileClient.Execute-> Action:'" + _Options.Action + "'");
                Session.Log("FileClient.Execute-> ConnectionString:'" + _Options.SoapTargetUrl + "'");
                Session.Log("FileClient.Execute-> User:'" + _Options.User + "'");
                Session.Log("FileClient.Execute-> ExMapDir:'" + _Options.ExMapDir + "'");
                Session.Log("FileClient.Execute-> FileListFile:'" + _Options.FileListFile + "'");
                Session.Log("FileClient.Execute-> CheckInOutFormat:'" + _Options.CheckInOutFormat + "'");
                Session.Log("FileClient.Execute-> CatiaFileClass:'" + _Options.CatiaFileClass + "'");                

                // The format must split into exactly eight pipe-separated fields, e.g.
                // "a|b|c|d|e|f|g|h". Seven or nine fields throw. A null format throws
                // NullReferenceException, which the generic handler catches.
                string[] SettingsArray = _Options.CheckInOutFormat.Split('|');
                int ArraySize = SettingsArray.Length;
                if (ArraySize != 8)
                {
                    throw new ApplicationException("FileClient.Execute-> 'ArraySize' == " + ArraySize + " != 8 !");
                }

                string VersionAttribute = SettingsArray[0];
                Session.Log("FileClient.Execute-> ArraySize:'" + ArraySize + "', '" + VersionAttribute + "'");

                // Checked before the list file is read or any login happens, so a wrong action
                // never reaches the server.
                if (_Options.Action != "download" && _Options.Action != "upload")
                {
                    throw new ApplicationException("FileClient.Execute-> 'Action' is '" + _Options.Action + "' != 'download' or 'upload' !");
                }
                                
                List<InputFileInfo> FileInfoList = new List<InputFileInfo>();
                // Reading the list before login means a malformed entry aborts the run without a
                // session being opened.
                GetFileInformation(_Options.ExMapDir, _Options.FileListFile, FileInfoList);

                Item LoginResult = Session.Login(_Options.User, _Options.Password, _Options.AdditionalLoginArgumentsXml, _Options.SoapTargetUrl);

                // Actual work
                // ReSharper disable once PossibleNullReferenceException
                if (LoginResult != null && !LoginResult.isError())
                {
                    // Shared by both paths. Each upload, download or thumbnail outcome appends an
                    // entry that ends up in the result XML.
                    List<ResultFileInfo> FileResultInfoList = new List<ResultFileInfo>();

                    if (_Options.Action == "download")
                    {
                        CheckoutManagerDownload(FileInfoList, _Options.ExMapDir, FileResultInfoList);
                    }
                    else
                    {
                        UploadFiles(FileInfoList, FileResultInfoList);
                    }

                    // Written only when every entry is complete. Otherwise
                    // WriteFileServiceResultToExMap throws and the generic catch writes a fault
                    // response instead.
                    WriteFileServiceResultToExMap(_Options.ExMapDir, _Options.Action, FileResultInfoList);
                }
                else
                {
                    // Login failed or returned an error item: the fault is written as the response
                    // file. The method still returns 0 unless that write fails, in which case the
                    // throw below leads to return code 2.
                    string SoapFaultResult = string.Empty;
                    AddSoapFaultResponse(LoginResult, ref SoapFaultResult);
                    if (!Session.WriteResponseFile(_Options.Action, _Options.ExMapDir, SoapFaultResult))
                    {
                        throw new ApplicationException("FileClient.Execute-> response file of '" + _Options.Action + "' not written !");
                    }
                }

                Session.Log("FileClient.Execute-> Action '" + _Options.Action + "' done");
            }
            catch (ApplicationException e)
            {
                // Both handlers do the same work. The result of the response file write is not
                // checked here, since the method already returns 2.
                Session.Log("FileClient.Execute-> caught ApplicationException:'" + e.ToString() + "'");
                string StringResult = string.Empty;
                AddSoapFaultResponse(e, ref StringResult);
                Session.WriteResponseFile(_Options.Action, _Options.ExMapDir, StringResult);
                return 2;
            }
            catch (Exception e)
            {
                Session.Log("FileClient.Execute-> caught Exception:'" + e.ToString() + "'");
                string StringResult = string.Empty;
                AddSoapFaultResponse(e, ref StringResult);
                Session.WriteResponseFile(_Options.Action, _Options.ExMapDir, StringResult);
                return 2;
            }
            finally
            {
                if (Session != null && Session._DebugWriter != null)
                {
                    Session._DebugWriter.Flush();
                }
            }
            // Reached only when no exception escaped, which includes the login-failure branch.
            return 0;
        }

        /// <summary>
        /// Upload of every file found in the FileInfoList
        /// </summary>
        /// <param name="FileInfoList">target list </param>
        /// <param name="FileResultInfoList">list to return upload results</param>
        private void UploadFiles(List<InputFileInfo> FileInfoList, List<ResultFileInfo> FileResultInfoList)
        {
            // Files are processed one at a time, in list order. An exception thrown before
            // UploadFile's inner try stops the loop, and the remaining files are not uploaded.
            foreach (InputFileInfo FileInfo in FileInfoList)
            {
                UploadFile(FileInfo, FileResultInfoList);
            }
        }

        /// <summary>
        /// Uploads one File.
        /// This method uploads the physical file and associated it with an PDM item. If possible, the update of an existing Item is performed, else a new item will be generated.
        /// </summary>
        /// <param name="InputFile">Target physical file on the client machine.</param>
        /// <param name="FileResultInfoList">Result list to add the result to.</param>
        /// <returns></returns>
        private ResultFileInfo UploadFile(InputFileInfo InputFile, List<ResultFileInfo> FileResultInfoList)
        {
            Session.Log("FileClient.UploadFile-> CatiaVersion:'" + _Options.CatiaVersion + "'");
            ResultFileInfo Result = null;

            // A missing file throws outside the per-file try, so it aborts the whole run rather
            // than producing a NOK entry.
            FileInfo ImportFileFileInfo = new FileInfo(InputFile.FilePath);
            if (!ImportFileFileInfo.Exists)
            {
                throw new ApplicationException("FileClient.UploadFile-> File '" + ImportFileFileInfo.FullName + "' not found !");
            }

            // Drops the leading dot, e.g. ".CATPart" becomes "CATPart", for the classification
            // lookup. A path with no extension gives an empty string, and Substring(1) then throws
            // here, again outside the per-file try.
            string Extension = ImportFileFileInfo.Extension.Substring(1);

            Item OldBusinessItem = null;
            Item NewBusinessItem = null;

            // An empty id or "-" means there is no business item, and the file is only uploaded as
            // a File item.
            if (!string.IsNullOrEmpty(InputFile.BusinessItemId) && InputFile.BusinessItemId != "-")
            {
                OldBusinessItem = Session.GetNewestGenerationOfItem(_Options.CatiaFileClass, InputFile.BusinessItemId);
                Session.CheckItem(OldBusinessItem, "FileClient.UploadFile-> FileBusinessItem");

                // Released business items are rejected up front, also outside the per-file try, so
                // this ends the run.
                if (OldBusinessItem.getProperty("is_released") == "1")
                {
                    throw new ApplicationException("FileClient.UploadFile-> FileBusinessItem [" + OldBusinessItem.getProperty("keyed_name") + "] is released. It cannot be updated.");
                }
            }

            Session.Log("FileClient.UploadFile-> File:'" + InputFile.BusinessItemId + "' / '" + InputFile.FileId + "' / '" + InputFile.FilePath + "' / '" + ImportFileFileInfo.FullName + "' / '" + ImportFileFileInfo.Directory + "' / '" + Extension + "'");
            
            try
            {
                // Only set in the existing-file branch. Later it also forces a new thumbnail File
                // item.
                bool isReferencedByReleasedItems = false;
                Item NewFileItem = null;
                // A new File item is used when the list gives no file id ("-") or the business
                // item has no native file yet. Otherwise the listed File item is updated or
                // replaced.
                if (InputFile.FileId == "-" || (OldBusinessItem != null && string.IsNullOrEmpty(OldBusinessItem.getProperty("native_file"))))
                {
                    // Passing null and true means UploadSingleFile always adds a new File item and
                    // locks it.
                    NewFileItem = UploadSingleFile(ImportFileFileInfo, null, true, true);

                    if (OldBusinessItem != null)
                    {
                        OldBusinessItem.setPropertyItem("native_file", NewFileItem);
                        NewBusinessItem = OldBusinessItem.apply("update");
                        Session.CheckItem(NewBusinessItem, "FileClient.UploadFile-> PostBusinessItem");

                        string KeyedName = OldBusinessItem.getProperty("keyed_name");
                        // The business item is re-read by keyed name after the update. The query
                        // can return several items, and the one whose classification matches the
                        // extension is picked.
                        NewBusinessItem = Session.InnovatorObj.getItemByKeyedName(_Options.CatiaFileClass, KeyedName);
                        Session.CheckItem(NewBusinessItem, "FileClient.UploadFile-> PostBusinessItem");

                        if (NewBusinessItem.isCollection())
                        {
                            NewBusinessItem = Session.FindCorrectItemByClassification(Extension, NewBusinessItem);
                        }

                        Session.Log("FileClient.UploadFile-> Upload (created new item): '" + NewBusinessItem.getID() + "'/'" + NewBusinessItem.getProperty("generation") + "'/'" + NewBusinessItem.getPropertyItem("native_file").getID() + "'");
                    }

                    // The OK entry carries the new File id. A File item error becomes a NOK entry
                    // instead.
                    Result = WriteFileItemResult(NewFileItem, InputFile.BusinessItemId, ImportFileFileInfo.Name, FileResultInfoList);
                }
                else
                {
                    // An unknown FileId fails this check, and the catch turns it into a NOK entry
                    // for this file.
                    Item OldFileItem = Session.InnovatorObj.getItemById("File", InputFile.FileId);
                    Session.CheckItem(OldFileItem, "Object of type File does not exist.");

                    if (OldBusinessItem != null)
                    {
                        // Whether released items reference the current file decides below if the
                        // file must be replaced by a new File item rather than overwritten.
                        isReferencedByReleasedItems = Session.IsReferencedByReleasedObj(OldBusinessItem.getType(), OldFileItem.getID());
                        Session.Log("FileClient.UploadFile-> IsReferencedByReleasedCAD '" + isReferencedByReleasedItems + "'");
                    }

                    // A new File item is added when the list asks for a new version or when
                    // released items still point at the old file. Otherwise the existing File item
                    // is overwritten in place.
                    NewFileItem = UploadSingleFile(ImportFileFileInfo, OldFileItem, (InputFile.IsCreateNewVersion ? true : isReferencedByReleasedItems), true);

                    Session.CheckItem(NewFileItem, "FileClient.UploadFile-> UploadedFileItem");

                    if (OldBusinessItem != null)
                    {
                        // The "version" action creates a new generation of the business item
                        // pointing at the new file. That generation is then locked before the
                        // later thumbnail and CAD version updates.
                        if (InputFile.IsCreateNewVersion)
                        {
                            Session.Log("FileClient.UploadFile-> Start create of new CAD Document version. Current version: '" + OldBusinessItem.getID() + "'");
                            OldBusinessItem.setPropertyItem("native_file", NewFileItem);
                            NewBusinessItem = OldBusinessItem.apply("version");
                            Session.CheckItem(NewBusinessItem, "FileClient.UploadFile-> PostBusinessItem");
                            Session.Log("FileClient.UploadFile-> Finished create of new CAD Document version. Current version: '" + NewBusinessItem.getID() + "'/'" + NewFileItem.getID() + "'");

                            NewBusinessItem = LockItem(NewBusinessItem);
                            Session.CheckItem(NewBusinessItem, "FileClient.UploadFile-> PostBusinessItem");
                        }
                        else if (isReferencedByReleasedItems)
                        {
                            Session.Log("FileClient.UploadFile-> Start updating native file. Current version: '" + OldBusinessItem.getID() + "'");
                            OldBusinessItem.setPropertyItem("native_file", NewFileItem);
                            // The "version" attribute is set to "0" before the update so this
                            // update does not produce a new generation.
                            OldBusinessItem.setAttribute("version", "0");
                            NewBusinessItem = OldBusinessItem.apply("update");
                            Session.CheckItem(NewBusinessItem, "FileClient.UploadFile-> PostBusinessItem");
                            Session.Log("FileClient.UploadFile-> Finished updating native file. Current version: '" + NewBusinessItem.getID() + "'/'" + NewFileItem.getID() + "'");
                        }
                        else
                        {
                            // The file was overwritten in place, so the business item still points
                            // at it and is only re-read by keyed name, picking by classification
                            // if several items match.
                            string KeyedName = OldBusinessItem.getProperty("keyed_name");
                            NewBusinessItem = Session.InnovatorObj.getItemByKeyedName(_Options.CatiaFileClass, KeyedName);
                            Session.CheckItem(NewBusinessItem, "FileClient.UploadFile-> PostBusinessItem");

                            if (NewBusinessItem.isCollection())
                            {
                                NewBusinessItem = Session.FindCorrectItemByClassification(Extension, NewBusinessItem);
                            }
                        }

                        string oldID = OldBusinessItem.getID();
                        string oldGen = OldBusinessItem.getProperty("generation");
                        string newID = NewBusinessItem.getID();
                        string newGen = NewBusinessItem.getProperty("generation");
                        string fileid = NewBusinessItem.getPropertyItem("native_file").getID();
                        Session.Log("FileClient.UploadFile-> Upload (updated existing item): '" + oldID + "'/'" + oldGen + "' -> '" + newID + "'/'" + newGen + "'/'" + fileid + "'");
                    }

                    Result = WriteFileItemResult(NewFileItem, InputFile.BusinessItemId, ImportFileFileInfo.Name, FileResultInfoList);
                }

                // Null when there is no business item, so the thumbnail and CAD version steps only
                // run for linked uploads. The type check trims the dot, e.g. "CATDrawing", and
                // looks for it inside CreateThumbnailsTypes.
                if (NewBusinessItem != null)
                {
                    //Create thumbnails
                    if (_Options.CreateThumbnails && _Options.CreateThumbnailsTypes.Contains(ImportFileFileInfo.Extension.Trim('.')))
                    {
                        // Equivalent to referenced OR IsCreateNewVersion OR IsNewVersion. E.g.
                        // IsCreateNewVersion false and IsNewVersion true gives true, so a new
                        // thumbnail File item is created rather than the old one being
                        // overwritten.
                        bool IsCreateNewVersion = isReferencedByReleasedItems || InputFile.IsCreateNewVersion ||
                                                  (!InputFile.IsCreateNewVersion && InputFile.IsNewVersion);

                        // Thumbnail failures are logged and recorded as NOK entries inside
                        // AttachThumbnail, so they do not stop the CAD version update below.
                        AttachThumbnail(InputFile.FilePath, NewBusinessItem, IsCreateNewVersion,
                            FileResultInfoList);
                    }

                    //if we are here, everything is successfull. Update the CAD Version.
                    NewBusinessItem.setProperty("authoring_tool_version", _Options.CatiaVersion);
                    // Version "0" keeps this final update from producing another generation, as
                    // with the other updates in this class.
                    NewBusinessItem.setAttribute("version", "0");
                    NewBusinessItem = NewBusinessItem.apply("update");
                    Session.CheckItem(NewBusinessItem, "FileClient.UploadFile -> PostBusinessItem");
                }
            }
            catch (Exception ex)
            {
                Session.Log("FileClient.UploadFile-> caught exception '" + ex.ToString() + "'");
                // An error inside the try becomes a NOK entry for this file, keyed by the business
                // item id, and the loop goes on with the next file.
                return WriteFileItemError(InputFile.BusinessItemId, ImportFileFileInfo.Name, ex.Message, FileResultInfoList);
            }

            return Result;
        }

        /// <summary>
        /// Attaches a thumbnail to a CAD Item. 
        /// Generates a corresponding thumbnail image file. 
        /// Returns <c>null</c> if the file could not be attached.
        /// </summary>
        /// <param name="ThumbnailSourceFilePath">File path for the original CAD file.</param>
        /// <param name="BusinessItem">Item, the image file should be attached to.</param>
        /// <param name="IsCreateNewVersion"><c>true</c> if new version should be created, <c>false</c> otherwise.</param>
        /// <param name="FileResultInfoList">List of the results of eariler attach operations.</param>
        /// <returns>The result of the file upload operation on success; <c>null</c> otherwise.</returns>
        private Item AttachThumbnail(string ThumbnailSourceFilePath, Item BusinessItem, bool IsCreateNewVersion, List<ResultFileInfo> FileResultInfoList)
        {
            Item AttachThumbResult = null;
            // Default name, used in the error entry if building the real name fails.
            string ThumbFileName = "thumb.jpg";
            try
            {
                FileInfo SourceFileInfo = new FileInfo(ThumbnailSourceFilePath);
                // Swaps the source extension for a suffix, e.g. "Part1.CATPart" becomes
                // "Part1_thumb.jpg", written into the exchange directory.
                ThumbFileName = SourceFileInfo.Name.Substring(0, SourceFileInfo.Name.Length - SourceFileInfo.Extension.Length) + "_thumb.jpg";
                FileInfo ThumbFileInfo = new FileInfo(Path.Combine(_Options.ExMapDir, ThumbFileName));

                bool IsThumbnailCreated = GetThumbnailFile(ThumbnailSourceFilePath, ThumbFileInfo);
                // FileInfo caches Exists from when it was created. Refresh picks up the file that
                // was just written.
                ThumbFileInfo.Refresh();

                if (IsThumbnailCreated && ThumbFileInfo.Exists)
                {
                    AttachThumbResult = UploadSingleThumbnailFile(BusinessItem, ThumbFileInfo, IsCreateNewVersion, FileResultInfoList);
                    // A failed check throws into the catch below, so it is recorded like any other
                    // thumbnail failure.
                    Session.CheckItem(AttachThumbResult, "FileClient.AttachThumbnail-> AttachThumbResult");
                }
                else
                {
                    Session.Log("FileClient.AttachThumbnail-> No thumbnail file to upload '" + ThumbFileName + "'");
                }
            }
            catch (Exception ex)
            {
                Session.Log("FileClient.AttachThumbnail-> Thumbnail generation/upload failed for file '" + ThumbnailSourceFilePath + "'");
                WriteFileItemError(BusinessItem.getID(), ThumbFileName, ex.Message, FileResultInfoList);
            }

            return AttachThumbResult;
        }
        
        /// <summary>
        /// Uploads one File.
        /// This method uploads the physical file and associated it with an PDM item. If possible, the update of an existing Item is performed, else a new item will be generated.
        /// </summary>
        /// <param name="UploadFileInfo">File information for the file to be uploaded</param>
        /// <param name="UploadFileItem">Item the file will be attached to. Will be newly created if null</param>
        /// <param name="IsCreateNewVersion">determines if a new version should be created of the file item</param>
        /// <param name="LockNewFile">If true, the generated file item will be locked by the current user. The file item will also be locked if it is being updated.</param>
        /// <returns>The item after the upload is completed.</returns>
        private Item UploadSingleFile(FileInfo UploadFileInfo, Item UploadFileItem, bool IsCreateNewVersion, bool LockNewFile)
        {
            Item AttachFileResult;
            // A fresh File item is added when there is none or a new version is wanted. The old
            // File item, if any, is left as it is.
            if (UploadFileItem == null || IsCreateNewVersion)
            {
                UploadFileItem = Session.InnovatorObj.newItem("File", "add");
                UploadFileItem.setProperty("filename", UploadFileInfo.Name);
                // Sortable local time, yyyy-MM-ddTHH:mm:ss.
                UploadFileItem.setProperty("effective_date", DateTime.Now.ToString("s"));

                Session.Log("FileClient.UploadSingleFile-> Upload started [" + UploadFileInfo.FullName + "].");
                // The new file goes into the session's default vault.
                UploadFileItem.attachPhysicalFile(UploadFileInfo.FullName, Session.DefaultVault);
                AttachFileResult = UploadFileItem.apply();
            }
            else
            {
                // Re-reads the item so the update starts from its current state on the server.
                UploadFileItem = UploadFileItem.apply("get");
                Session.CheckItem(UploadFileItem, "FileClient.UploadSingleFile-> UploadFileItem");

                // Version "0" makes the update overwrite this File item instead of creating a new
                // generation.
                UploadFileItem.setAttribute("version", "0");

                Session.Log("FileClient.UploadSingleFile-> File '" + UploadFileItem.getID() + "' is not versioned.");
                Session.Log("FileClient.UploadSingleFile-> Upload started [" + UploadFileInfo.FullName + "]*");

                UploadFileItem.attachPhysicalFile(UploadFileInfo.FullName);

                AttachFileResult = UploadFileItem.apply("update");
            }

            // Both branches are checked here, so a failed add or update throws out of this method.
            Session.CheckItem(AttachFileResult, "FileClient.UploadSingleFile-> UploadedFileItem (" + UploadFileItem.getAttribute("keyed_name", "-") + ", '" + UploadFileItem.getID() + "')");
            
            // UploadFile always asks for the lock. Thumbnail uploads pass false and unlock
            // afterwards.
            if (LockNewFile)
            {
                AttachFileResult = LockItem(AttachFileResult);
                Session.CheckItem(AttachFileResult, "FileClient.UploadSingleFile-> UploadedFileItem");
            }

            Session.Log("FileClient.UploadSingleFile-> Upload finished [" + UploadFileInfo.FullName + "] to '" + AttachFileResult.getID() + "'");
            
            return AttachFileResult;
        }

        /// <summary>
        /// Creates a thumbnail file for the provided CAD file. The image will have fixed dimensions of 150 pixels width and height.
        /// </summary>
        /// <param name="ThumbnailSourceFilePath">Source file path.</param>
        /// <param name="ThumbFileInfo">File info for the resulting thumbnail file</param>
        /// <returns><c>true</c> if the generation succeeded, <c>false</c> otherwise.</returns>
        private bool GetThumbnailFile(string ThumbnailSourceFilePath, FileInfo ThumbFileInfo)
        {
            // Any failure, such as a source the tool cannot render, is logged and reported as
            // false rather than thrown.
            try
            {
                Windows.ThumbTool thumbailer = new Windows.ThumbTool();
                thumbailer.DesiredSize = new Size(150, 150);
                // Create truncates an older file at this path.
                using (Image thumb = thumbailer.GetThumbNail(ThumbnailSourceFilePath))
                using (FileStream stream = ThumbFileInfo.Create())
                {
                    // Saved as JPEG whatever the source format, matching the _thumb.jpg name.
                    thumb.Save(stream, ImageFormat.Jpeg);
                }
            }
            catch (Exception)
            {
                Session.Log("FileClient.GetThumbnailFile-> Thumbnail generation failed for file '" + ThumbnailSourceFilePath + "'");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Uploads a thumbnail file to an Item. If possible, the Item's thumbnail property will be updated to point to the new file, overwriting any existing file.
        /// </summary>
        /// <param name="BusinessItem">Item to the add the thumbnail file to.</param>
        /// <param name="ThumbFileInfo">File information for the file to upload.</param>
        /// <param name="IsCreateNewVersion">determines if a new version should be created of the file item</param>
        /// <param name="FileResultInfoList">List of the results of eariler attach operations.</param>
        /// <returns>The resulting file item or <c>null</c> if the operation failed.</returns>
        private Item UploadSingleThumbnailFile(Item BusinessItem, FileInfo ThumbFileInfo, bool IsCreateNewVersion, List<ResultFileInfo> FileResultInfoList)
        {
            Session.CheckItem(BusinessItem, "FileClient.UploadSingleThumbnailFile-> BusinessItem");
            const string ThumbFileUrlPrefix = "vault:///?fileId=";
            Item AttachedFileItem = null;
            string AttachedFileId = "-";
            // A missing thumbnail property reads as "-", the same marker as no file.
            AttachedFileId = BusinessItem.getProperty("thumbnail", "-");

            // An existing thumbnail File item is reused only when no new version is wanted.
            // Otherwise a new one is always added.
            if (!IsCreateNewVersion && AttachedFileId != "-")
            {
                if (!AttachedFileId.StartsWith(ThumbFileUrlPrefix))
                {
                    // ignore anything but vault-URLs for now
                    AttachedFileId = "-";
                }
                else
                {
                    // Strips the prefix, leaving the bare File id.
                    AttachedFileId = AttachedFileId.Substring(ThumbFileUrlPrefix.Length);
                    AttachedFileItem = Session.InnovatorObj.newItem("File", "get");
                    AttachedFileItem.setID(AttachedFileId);
                    AttachedFileItem = AttachedFileItem.apply();

                    // This is a soft check: an unreadable thumbnail item is dropped, and a new one
                    // is added instead of the upload failing.
                    if (!Session.CheckItemSoft(AttachedFileItem, "FileClient.UploadSingleThumbnailFile-> ExistingThumbnailFileItem"))
                    {
                        Session.Log("FileClient.UploadSingleThumbnailFile-> Ignoring broken thumbnail item '" + AttachedFileId + "'.");
                        AttachedFileId = "-";
                        AttachedFileItem = null;
                    }
                    else
                    {
                        Session.Log("FileClient.UploadSingleThumbnailFile-> Overwriting thumbnail item '" + AttachedFileId + "'.");
                        // The existing item is locked before UploadSingleFile updates it in place.
                        AttachedFileItem = LockItem(AttachedFileItem);
                        Session.CheckItem(AttachedFileItem, "FileClient.UploadSingleThumbnailFile-> ExistingThumbnailFileItem");
                    }
                }
            }

            // With AttachedFileItem null or a new version wanted, this adds a new File item.
            // Otherwise it overwrites the existing one. No lock is requested here.
            Item UpdatedFileItem = UploadSingleFile(ThumbFileInfo, AttachedFileItem, IsCreateNewVersion, false);
            Session.CheckItem(UpdatedFileItem, "FileClient.UploadSingleThumbnailFile-> ThumbUploadResult");

            // Unlocks the thumbnail file, whether new or reused, so it is not left locked.
            UpdatedFileItem = UnlockItem(UpdatedFileItem);
            Session.CheckItem(UpdatedFileItem, "FileClient.UploadSingleThumbnailFile-> ThumbUploadResult");

            string NewFileId = UpdatedFileItem.getID();

            // The business item is only rewritten when the thumbnail now points at a new or
            // different File id. An in-place overwrite keeps the same id and skips this update.
            if (AttachedFileId == "-" || AttachedFileId != NewFileId)
            {
                Session.Log("FileClient.UploadSingleThumbnailFile-> Updating thumbnail parent item '" + BusinessItem.getID() + "' to point to '" + NewFileId + "'.");
                BusinessItem.setProperty("thumbnail", ThumbFileUrlPrefix + NewFileId);
                // Version "0" keeps this property change from creating a new generation.
                BusinessItem.setAttribute("version", "0");
                BusinessItem = BusinessItem.apply("update");
                Session.CheckItem(BusinessItem, "FileClient.UploadSingleThumbnailFile-> BusinessItem");
            }

            // Callers get the File item. The updated business item is not returned.
            return UpdatedFileItem;
        }
        
        /// <summary>
        /// One download thread per logical processor, e.g. 8 processors give 8 parallel downloads.
        /// </summary>
        static readonly int DOWNLOAD_THREADS_NO = Environment.ProcessorCount;

        /// <summary>
        /// Downloads all files provided by the FileInfoList
        /// </summary>
        /// <param name="FileInfoList">source list</param>
        /// <param name="ExMapDir">the target directory</param>
        /// <param name="FileResultInfoList">list to return download results</param>
        private void CheckoutManagerDownload(List<InputFileInfo> FileInfoList, string ExMapDir, List<ResultFileInfo> FileResultInfoList)
        {
            // One container item collects a get request per listed File id, so all files go to the
            // checkout manager as a single query.
            Item Query = Session.InnovatorObj.newItem();

            foreach (InputFileInfo FileInfo in FileInfoList)
            {
                string FileId = FileInfo.FileId;

                Item FileQueryItem = Session.InnovatorObj.newItem("File", "get");
                FileQueryItem.setID(FileId);
                Query.appendItem(FileQueryItem);
            }

            LorderelFactory LorderelFactory = new LorderelFactory();
            var CheckoutManager = LorderelFactory.CreateCheckoutManager(Query);

            CheckoutManager.Lock();

            Session.Log("Downloading starting using [" + DOWNLOAD_THREADS_NO + "] threads.");
            // Results come back as a Hashtable keyed by File id. Each entry is read back by that
            // id below, in list order.
            Hashtable DownloadResult = CheckoutManager.DownloadFiles(ExMapDir, DOWNLOAD_THREADS_NO);

            foreach (InputFileInfo FileInfo in FileInfoList)
            {
                string BusinessItemId = FileInfo.BusinessItemId;
                string FileId = FileInfo.FileId;

                string Error = null;

                // A missing key, or an error in either the transfer or the returned item, becomes
                // a NOK entry with an empty file name. The loop then continues with the next file.
                Aras.IOME.DownloadResult Result = (Aras.IOME.DownloadResult)DownloadResult[FileId];
                if (Result == null)
                {
                    Error = "File not found in download results.";
                }
                else
                {
                    if (Result.Error != null)
                    {
                        Error = Result.Error.Message;
                    }
                    else if (Result.Result.isError())
                    {
                        Error = Result.Result.getErrorString();
                    }
                }

                if (Error != null)
                {
                    WriteFileItemError(BusinessItemId, "", Error, FileResultInfoList);
                    continue;
                }

                Item DownloadItem = Result.Result;

                // The OK entry takes its file name from the File item, not from the list entry.
                string FileName = DownloadItem.getProperty("filename");
                WriteFileItemResult(DownloadItem, BusinessItemId, FileName, FileResultInfoList);

                Session.Log("FileClient.CheckoutManagerDownload-> File: '" + BusinessItemId + "' '" + FileName + "' downloaded.");
            }
        }

        /// <summary>
        /// Sets properties on item, from another given item.
        /// </summary>
        /// <param name="TargetItem"></param>
        /// <param name="SourceItem"></param>
        /// <param name="IsCreateNewVersion"></param>
        /// <param name="PropertyItems"></param>
        /// <param name="Properties"></param>
        /// <param name="Attributes"></param>
        private Item UpdatePropertiesOnItem(Item TargetItem, Item SourceItem, bool IsCreateNewVersion, ICollection<string> PropertyItems, ICollection<string[]> Properties, ICollection<string[]> Attributes)
        {
            // Tracks whether any setter ran. With all three collections empty, no server update is
            // made and the item is returned unchanged.
            bool apply = false;
            foreach (string PropertyItem in PropertyItems)
            {
                TargetItem.setPropertyItem(PropertyItem, SourceItem);
                apply = true;
            }
            foreach (string[] prop in Properties)
            {
                TargetItem.setProperty(prop[0], string.Format(prop[1], SourceItem.getID()));
                apply = true;
            }
            foreach (string[] attr in Attributes)
            {
                TargetItem.setAttribute(attr[0], string.Format(attr[1], SourceItem.getID()));
                apply = true;
            }

            if (apply)
            {
                // Without a new version, version "0" makes the update keep the current generation.
                if (!IsCreateNewVersion)
                {
                    TargetItem.setAttribute("version", "0");
                }
                TargetItem = TargetItem.apply("update");
                Session.CheckItem(TargetItem, "FileClient.UpdatePropertiesOnItem-> TargetItem");
            }

            return TargetItem;
        }

        /// <summary>
        /// Fills the FileInfoList with the entries from the list file located at ExMapDir/FileListFile
        /// </summary>
        /// <param name="ExMapDir"></param>
        /// <param name="FileListFile"></param>
        /// <param name="FileInfoList"></param>
        private void GetFileInformation(string ExMapDir, string FileListFile, List<InputFileInfo> FileInfoList)
        {
            // The list file is resolved inside the exchange directory, e.g. ExMapDir plus
            // "files.txt" gives ExMapDir\files.txt.
            string FileList = Path.Combine(ExMapDir, FileListFile);
            
            Session.Log("FileClient.GetFileInformation-> FilePath:'" + FileList + "'");

            using (StreamReader sr = new StreamReader(FileList, System.Text.Encoding.UTF8))
            {
                string Line;
                while ((Line = sr.ReadLine()) != null)
                {
                    // Lines for which the parser returns null are skipped. An entry that parses
                    // but is incomplete throws and aborts the run before login.
                    InputFileInfo Info = InputFileInfo.FromInputFileInfoLine(Line);
                    if (Info != null)
                    {
                        if (Info.IsComplete())
                        {
                            FileInfoList.Add(Info);
                        }
                        else
                        {
                            throw new ApplicationException("FileClient.GetFileInformation-> Failed to parse input file on entry '" + Info.EntryNumber + "' !");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Generates a infos on wrtien file
        /// </summary>
        /// <param name="ResultFileItem">file item that's the result of a file operation</param>
        /// <param name="BusinessItemId">current PDM identifier</param>
        /// <param name="FileName">name of the physical file</param>
        /// <param name="FileResultInfoList">list to which the result file should be added</param>
        /// <returns>a result file info item</returns>
        private ResultFileInfo WriteFileItemResult(Item ResultFileItem, string BusinessItemId, string FileName, List<ResultFileInfo> FileResultInfoList)
        {
            // An error item is turned into a NOK entry with the server's error string, so callers
            // need not check the item themselves.
            if (!ResultFileItem.isError())
            {
                ResultFileInfo CurrentResult = new ResultFileInfo();
                // Only OK entries carry a FileId. The result XML writes the business item id
                // instead.
                CurrentResult.FileId = ResultFileItem.getID();
                CurrentResult.BusinessItemId = BusinessItemId;
                CurrentResult.ResultString = "OK";
                CurrentResult.FileName = FileName;
                CurrentResult.Message = "";

                // A null list is allowed: the entry is then only returned.
                if (FileResultInfoList != null)
                {
                    FileResultInfoList.Add(CurrentResult);
                }
                return CurrentResult;
            }
            else
            {
                return WriteFileItemError(BusinessItemId, FileName, ResultFileItem.getErrorString(), FileResultInfoList);
            }
        }

        /// <summary>
        /// Generates a error info on a file operation
        /// </summary>
        /// <param name="FileId">identifier of the file of the failed operation</param>
        /// <param name="FileName">name of the physical file of the failed operation</param>
        /// <param name="ErrorString">error message</param>
        /// <param name="FileResultInfoList">list to which the result file should be added</param>
        /// <returns>a reuslt file info item</returns>
        private ResultFileInfo WriteFileItemError(string FileId, string FileName, string ErrorString, List<ResultFileInfo> FileResultInfoList)
        {
            ResultFileInfo CurrentResult = new ResultFileInfo();
            // The id passed in is stored as the business item id. Callers pass business item ids,
            // and NOK entries carry no FileId.
            CurrentResult.BusinessItemId = FileId;
            // NOK marks a failure. OK is the only other value set in this class.
            CurrentResult.ResultString = "NOK";
            CurrentResult.FileName = FileName;
            CurrentResult.Message = ErrorString;

            if (FileResultInfoList != null)
            {
                FileResultInfoList.Add(CurrentResult);
            }

            return CurrentResult;
        }

        /// <summary>
        /// Writes a file containing output information for ARAS.
        /// </summary>
        /// <param name="ExMapDir">target directory</param>
        /// <param name="Function">the name of the current clietn function</param>
        /// <param name="FileResultInfoList">file operations that were performed</param>
        private void WriteFileServiceResultToExMap(string ExMapDir, string Function, List<ResultFileInfo> FileResultInfoList)
        {
            // All entries are checked before the file is opened, so an incomplete entry produces
            // no result file at all.
            foreach (ResultFileInfo ResultInfo in FileResultInfoList)
            {
                if (!ResultInfo.IsComplete())
                {
                    throw new ApplicationException("FileClient.WriteFileServiceResultToExMap-> Entry '" + ResultInfo.EntryNumber + "' not complete !");
                }
            }

            // The file is written in UTF-8, as the raw declaration says. The writer's own
            // declaration is never emitted, because WriteRaw replaces it.
            using (XmlTextWriter writer = new XmlTextWriter(Path.Combine(ExMapDir, Function + "Result.xml"), System.Text.Encoding.UTF8))
            {
                writer.WriteRaw("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                // The file name and the operation attribute both use the action, e.g. "upload"
                // writes uploadResult.xml with operation="upload".
                writer.WriteStartElement("fileServiceResult");
                writer.WriteAttributeString("operation", Function);
                writer.WriteStartElement("messages");

                foreach (ResultFileInfo ResultInfo in FileResultInfoList)
                {
                    writer.WriteStartElement("message");
                    // One message element per entry, in list order. An empty list gives an empty
                    // messages element.
                    writer.WriteAttributeString("id", ResultInfo.BusinessItemId);
                    writer.WriteAttributeString("result", ResultInfo.ResultString);
                    writer.WriteAttributeString("fileName", ResultInfo.FileName);
                    writer.WriteAttributeString("message", ResultInfo.Message);
                    writer.WriteEndElement();
                }

                // Closes messages, then fileServiceResult.
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
