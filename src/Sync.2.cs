/*
 * Downloads the remote WebDAV contents of each active pairing into the matching local calendar,
 * task or contact folder through Redemption, then starts the upload pass by calling SyncToRemote.
 * After a license or trial check, it prepares the temp folder and reads the active pairing rows.
 * For each row it connects with the stored credentials and confirms that the remote collection
 * exists and the server date is valid. It then resolves the local folder from folderType and lists
 * the resources with their ETags. Each resource is either linked to an existing local item,
 * downloaded and added, deleted remotely, or re-downloaded when its ETag changed. The pass shares
 * Sync.log, Sync.activeFolderID, remoteItemsList and the process current directory with the rest
 * of the class.
 */
using Independentsoft.Webdav;
using Redemption;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
namespace nordaren
{
    internal partial class Sync
    {
		/// <summary>
		/// Errors in one resource are logged and the loop moves to the next resource, and errors in
		/// one pairing move on to the next pairing. The outer catch logs anything else as a
		/// connection failure. In every one of these cases, including a failed license check,
		/// control reaches the garbage collection and SyncToRemote at the end.
		/// </summary>
		private static void SyncToLocal()
		{
			// syncCount counts the non-empty resources of the current pairing and is reset for
			// each pairing; it only feeds the status label.
			int syncCount = 0;
			// itemIndex is not reset between pairings, so it keeps growing across the whole call
			// and is used as the key into remoteItemsList.
			int itemIndex = 0;
			try
			{
				// Sync is refused only when both the license check and the trial check fail; an
				// existing license skips the trial check entirely.
				bool licensed = true;
				if (!License.CheckLicense())
				{
					if (!License.CheckTrial())
					{
						Logging.errorLog("Error: No license found. Please email license@vendor.example for more info." + Environment.NewLine + "You may also visit: " + GlobalVariable.ProductWebSite);
						licensed = false;
					}
				}
				if (licensed)
				{
					Sync.log += ".SyncToOutlook()" + Environment.NewLine;
					// The status label is cleared here and later set to "count / total" as
					// resources are processed.
					main.fMain.ssSyncCountStatus.Text = "";
					// The temp folder is created and emptied before any download, so numbered
					// files left from an earlier run cannot be picked up.
					Sync.createTmpFolder();
					Sync.emptyTmpFiles();
					Sync.log = Sync.log + Environment.NewLine + "-------------------------------------------------------------" + Environment.NewLine + Environment.NewLine;
					// Downloads use relative file names, so the current directory decides where
					// they land; it is later switched to the per-type temp subfolder.
					Directory.SetCurrentDirectory(GlobalVariable.TmpPath);
					Sync.log = Sync.log + "Temp Path ~ " + GlobalVariable.TmpPath + Environment.NewLine;
					Sync.log += "RemotePath ~ Calendar[Remote.2]" + Environment.NewLine;
					Sync.log += "RemotePath ~ Contact[Remote.3]" + Environment.NewLine;
					Sync.log += "RemotePath ~ Task[Remote.4]" + Environment.NewLine;
					try
					{
						// A failure to read LoggedOn is only logged; the pairing loop still runs
						// and any store access that then fails is caught per pairing.
						if (GlobalVariable.LocalSession.LoggedOn)
						{
							Sync.log = Sync.log + "Local Session logon ~ " + Environment.NewLine;
						}
					}
					catch (Exception ex)
					{
						Sync.log = Sync.log + "Error: Unable to establish a local session." + Environment.NewLine + ex.Message + Environment.NewLine;
					}
					// Only pairings with activeStatus=1 are read, in id order.
					IDataReader data = Database.getData("pair", "*", "activeStatus=1 ORDER BY id");
					while (data.Read())
					{
						try
						{
							Sync.checkLogSize();
							// The per-pairing counter starts again at zero, so the status label
							// shows progress within this pairing only.
							syncCount = 0;
							// Export Only (1) and Don't Transfer (3) pairings download nothing.
							if (data["transferType"].ToString() == "1" || data["transferType"].ToString() == "3")
							{
								continue;
							}
							// The pairing id is kept in shared state so that the outer per-pairing
							// catch can stamp endTime on it.
							Sync.activeFolderID = Convert.ToInt32(data["id"].ToString());
							// startTime is stamped before any remote check, so a pairing skipped
							// later still records a start.
							Database.updateData("pair", "startTime = CURRENT_TIMESTAMP", "id=" + Sync.activeFolderID);
							// The stored password is decrypted with GlobalVariable.CryptoPaswd,
							// and the session is built from these credentials.
							NetworkCredential credentials = new NetworkCredential(data["username"].ToString(), Crypto.Decrypt(data["password"].ToString(), GlobalVariable.CryptoPaswd));
							CredentialCache credentialCache = new CredentialCache();
							credentialCache.Add(new Uri(data["remotePath"].ToString()), "Basic", credentials);
							credentialCache.Add(new Uri(data["remotePath"].ToString()), "Digest", credentials);
							WebdavSession session = new WebdavSession(credentials);
							Resource resource = new Resource(session);
							// The timeout is in milliseconds: 10000 ms is logged as 10000 / 1000 =
							// 10 sec.
							resource.Timeout = 10000;
							resource.UserAgent = GlobalVariable.UserAgent;
							// The listing asks only for the ETag of each resource; it later
							// decides whether a known item needs downloading again.
							PropertyName[] properties = new PropertyName[]
							{
								DavProperty.GetETag
							};
							Sync.log = string.Concat(new object[]
							{
								Sync.log,
								Environment.NewLine,
								"WebDAV Name ~ ",
								Environment.NewLine
							});
							Sync.log = string.Concat(new object[]
							{
								Sync.log,
								"Session timeout set ~ ",
								resource.Timeout / 1000,
								" sec",
								Environment.NewLine
							});
							try
							{
								// A missing collection stamps endTime and skips the pairing. An
								// exception from Exists also skips it, but without stamping
								// endTime.
								if (!resource.Exists(data["remotePath"].ToString()))
								{
									Database.updateData("pair", "endTime = CURRENT_TIMESTAMP", "id=" + Sync.activeFolderID);
									Sync.log = Sync.log + "Remote collection ~ " + data["remotePath"].ToString() + " does not exist." + Environment.NewLine;
									continue;
								}
							}
							catch (Exception ex2)
							{
								Sync.log = Sync.log + "Remote collection ~ " + data["remotePath"].ToString() + " does not exist." + Environment.NewLine + ex2.Message + Environment.NewLine;
								continue;
							}
							Sync.log = Sync.log + "Remote collection found ~ " + data["remotePath"].ToString() + Environment.NewLine;
							try
							{
								// The Date header of the last response is checked. A false result
								// skips the pairing, while any exception during the check is
								// swallowed and sync continues.
								if (!Helper.VerifyDate(resource.HttpWebResponse.Headers["Date"].ToString()))
								{
									Sync.log = Sync.log + "Skipping: Invalid remote server datetime." + Environment.NewLine;
									continue;
								}
							}
							catch
							{
							}
							Sync.log = Sync.log + "Valid remote server datetime ~ " + Environment.NewLine;
							// The default store is unwrapped, and all folder lookups below go
							// through the unwrapped store.
							RDOStore defaultStore = GlobalVariable.LocalSession.Stores.DefaultStore;
							RDOStore rdoExchangeMessageStore = GlobalVariable.LocalSession.Stores.UnwrapStore(defaultStore);
							RDOFolder rdoDefaultFolder = null;
							RDOFolder rdoFolder = null;
							RDOItems rdoItems = null;
							string tmpFolder = null;
							// A folderType of 1 selects the calendar and 2 the tasks; any other
							// value is handled as contacts. Each type also picks its own temp
							// subfolder.
							int folderType = Convert.ToInt16(data["folderType"].ToString());
							if (folderType == 1)
							{
								rdoDefaultFolder = rdoExchangeMessageStore.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
								tmpFolder = GlobalVariable.TmpRemoteCalendar;
								try
								{
									// A pairing named like the default calendar uses the default
									// folder, fetched by EntryID. Any other name is looked up as a
									// subfolder of the default calendar. A null result is thrown,
									// logged as a warning and skips the pairing.
									if (data["folderName"].ToString() == GlobalVariable.DefaultCalendar)
									{
										rdoFolder = rdoExchangeMessageStore.GetFolderFromID(rdoExchangeMessageStore.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar).EntryID, Type.Missing);
									}
									else
									{
										rdoFolder = rdoDefaultFolder.Folders[data["folderName"].ToString()];
									}
									if (rdoFolder == null)
									{
										throw new Exception("Unable to locate default Outlook folder: " + data["folderName"].ToString());
									}
									Sync.log = Sync.log + "Folder ~ " + data["folderName"].ToString() + Environment.NewLine;
								}
								catch (Exception ex3)
								{
									Sync.log = Sync.log + "Warning: Problem accessing Folder ~ " + data["folderName"].ToString() + Environment.NewLine + ex3.Message + Environment.NewLine;
									continue;
								}
							}
							else if (folderType == 2)
							{
								rdoDefaultFolder = rdoExchangeMessageStore.GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
								tmpFolder = GlobalVariable.TmpRemoteTask;
								try
								{
									// Same lookup rule as for calendars, applied to the default
									// tasks folder.
									if (data["folderName"].ToString() == GlobalVariable.DefaultTask)
									{
										rdoFolder = rdoExchangeMessageStore.GetFolderFromID(rdoExchangeMessageStore.GetDefaultFolder(rdoDefaultFolders.olFolderTasks).EntryID, Type.Missing);
									}
									else
									{
										rdoFolder = rdoDefaultFolder.Folders[data["folderName"].ToString()];
									}
									if (rdoFolder == null)
									{
										throw new Exception("Unable to locate default Outlook folder: " + data["folderName"].ToString());
									}
									Sync.log = Sync.log + "Folder ~ " + data["folderName"].ToString() + Environment.NewLine;
								}
								catch (Exception ex4)
								{
									Sync.log = Sync.log + "Warning: Problem accessing Folder ~ " + data["folderName"].ToString() + Environment.NewLine + ex4.Message + Environment.NewLine;
									continue;
								}
							}
							else
							{
								rdoDefaultFolder = rdoExchangeMessageStore.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
								tmpFolder = GlobalVariable.TmpRemoteContact;
								try
								{
									// Same lookup rule again for the contacts folder; this branch
									// also covers any unexpected folderType value.
									if (data["folderName"].ToString() == GlobalVariable.DefaultContact)
									{
										rdoFolder = rdoExchangeMessageStore.GetFolderFromID(rdoExchangeMessageStore.GetDefaultFolder(rdoDefaultFolders.olFolderContacts).EntryID, Type.Missing);
									}
									else
									{
										rdoFolder = rdoDefaultFolder.Folders[data["folderName"].ToString()];
									}
									if (rdoFolder == null)
									{
										throw new Exception("Unable to locate default Outlook folder: " + data["folderName"].ToString());
									}
									Sync.log = Sync.log + "Folder ~ " + data["folderName"].ToString() + Environment.NewLine;
								}
								catch (Exception ex5)
								{
									Sync.log = Sync.log + "Warning: Problem accessing Folder ~ " + data["folderName"].ToString() + Environment.NewLine + ex5.Message + Environment.NewLine;
									continue;
								}
							}
							Sync.log = Sync.log + "Folder Type ~ " + Helper.FolderTypeIDToString(Convert.ToInt32(data["folderType"].ToString())) + Environment.NewLine;
							// Local properties are set on the resolved folder before its Items
							// collection is taken.
							Sync.setLocalProperties(rdoFolder, folderType);
							Sync.log = Sync.log + "Remote Path ~ " + data["remotePath"].ToString() + Environment.NewLine;
							Sync.log = Sync.log + "Action type ~ " + Helper.TransferTypeIDToString(Convert.ToInt32(data["transferType"].ToString())) + Environment.NewLine;
							rdoItems = rdoFolder.Items;
							ResourceInfo[] resourceInfo;
							try
							{
								// A failed listing skips the whole pairing; items already in the
								// database are left untouched.
								resourceInfo = resource.List(data["remotePath"].ToString(), properties);
								Sync.log = Sync.log + "Remote folder connection success ~ " + resourceInfo.Length.ToString() + " Resource(s) found." + Environment.NewLine;
							}
							catch (Exception ex6)
							{
								Sync.log = Sync.log + "Warning: Remote folder connections error." + Environment.NewLine + ex6.Message + Environment.NewLine;
								continue;
							}
							// This loop only logs resource names. An address ending in '/' has an
							// empty last segment, for example ".../cal/" gives "", and is not
							// logged.
							for (int i = 0; i < resourceInfo.Length; i++)
							{
								if (Uri.EscapeDataString(resourceInfo[i].Address.Substring(resourceInfo[i].Address.LastIndexOf('/') + 1, resourceInfo[i].Address.Length - resourceInfo[i].Address.LastIndexOf('/') - 1)) != "")
								{
									Sync.log = string.Concat(new string[]
									{
										Sync.log,
										"Remote Resource ~ ",
										Uri.EscapeDataString(resourceInfo[i].Address.Substring(resourceInfo[i].Address.LastIndexOf('/') + 1, resourceInfo[i].Address.Length - resourceInfo[i].Address.LastIndexOf('/') - 1)),
										Environment.NewLine
									});
								}
							}
							// Transfer type 2 also removes local items whose database row matches
							// none of the listed resources. Only rows of this pairing's folder type
							// are acted on, and a row is deleted only after its local item is deleted.
							if (data["transferType"].ToString() == "2")
							{
								// Only the rows of this pairing are read; the folderType check
								// below further limits which rows are acted on.
								IDataReader items = Database.getData("Item", "id, folderID, eEntryID, eURLName, eTag, folderType", "folderID=" + data["id"].ToString());
								while (items.Read())
								{
									// ResourceMatch carries the address that its IsMatch predicate
									// compares each listed resource against.
									Sync.ResourceMatch match = new Sync.ResourceMatch();
									// The address is built with a '/' separator and unescaped
									// before being matched against each listed resource.
									match.address = Uri.UnescapeDataString(data["remotePath"].ToString() + '/' + items["eURLName"].ToString());
									// The result is true when at least one listed resource
									// matches; a row counts as orphaned only when none does.
									bool found = Array.Exists<ResourceInfo>(resourceInfo, new Predicate<ResourceInfo>(match.IsMatch));
									if (!found)
									{
										if (items["folderType"].ToString() == data["folderType"].ToString())
										{
											Sync.log = Sync.log + "Deleting local Outlook item ~ " + Environment.NewLine;
											// Local items are keyed by ReceivedByName, which holds
											// the stored eEntryID. When no item is found, the
											// database row is kept as it is.
											if (rdoItems.Find("[ReceivedByName] = " + Sync.QuoteSqlText(items["eEntryID"].ToString())) != null)
											{
												RDOMail rDOMail = rdoItems.Find("[ReceivedByName] = " + Sync.QuoteSqlText(items["eEntryID"].ToString()));
												try
												{
													// If the local delete throws, the error is logged
													// and the database row stays, so the next pass tries
													// again.
													rDOMail.Delete(Type.Missing);
													Sync.log = Sync.log + "Outlook Object ~ Deleted" + Environment.NewLine;
													Database.deleteData("Item", "id=" + items["id"].ToString() + " AND folderID=" + data["id"].ToString());
													Sync.log = Sync.log + "Sync database ~ Local item Deleted" + Environment.NewLine;
												}
												catch (Exception ex7)
												{
													Sync.log = string.Concat(new string[]
													{
														Sync.log,
														"Error: Unable to delete Outlook object." + Environment.NewLine,
														ex7.Message,
														Environment.NewLine
													});
												}
											}
										}
									}
								}
							}
							// fileIndex advances for every listed resource, even skipped ones, so
							// it is the 1-based listing position. For example, the third resource
							// "x.ics" downloads to "3.ics".
							int fileIndex = 0;
							for (int j = 0; j < resourceInfo.Length; j++)
							{
								fileIndex++;
								try
								{
									Sync.checkLogSize();
									// A resource whose text after the last '/' is empty is
									// skipped. It does not advance syncCount or itemIndex.
									if (Uri.EscapeDataString(resourceInfo[j].Address.Substring(resourceInfo[j].Address.LastIndexOf('/') + 1, resourceInfo[j].Address.Length - resourceInfo[j].Address.LastIndexOf('/') - 1)) == "")
									{
										continue;
									}
									ToolStripStatusLabel statusLabel = main.fMain.ssSyncCountStatus;
									// The label shows the count before the increment, so the first
									// resource of 5 shows "0 / 5".
									int count = syncCount;
									syncCount = count + 1;
									statusLabel.Text = count.ToString() + " / " + resourceInfo.Length.ToString();
									Sync.log = Sync.log + Environment.NewLine + "Start download ~ [SyncToOutlook]" + Environment.NewLine;
									// itemIndex is advanced before the ETag check, so a resource
									// skipped for a missing ETag still uses up an index.
									itemIndex++;
									// The URL is decoded, then the text after its last '/' is
									// escaped again and put back. The escaped form, fileName, is
									// the eURLName key in the database.
									string resourceUrl = HttpUtility.UrlDecode(resourceInfo[j].Address);
									string fileName = Uri.EscapeDataString(resourceUrl.Substring(resourceUrl.LastIndexOf('/') + 1, resourceUrl.Length - resourceUrl.LastIndexOf('/') - 1));
									resourceUrl = resourceUrl.Replace(resourceUrl.Substring(resourceUrl.LastIndexOf('/') + 1, resourceUrl.Length - resourceUrl.LastIndexOf('/') - 1), fileName);
									string etag = null;
									try
									{
										// A resource without an ETag makes the indexer throw and
										// is skipped; no database row or local item is created for
										// it.
										etag = resourceInfo[j].Properties[DavProperty.GetETag].Value;
									}
									catch
									{
										Sync.log = Sync.log + "File " + fileName + Environment.NewLine + "ETag ~ " + etag + "[Error: eTag Missing] Skipping..." + Environment.NewLine;
										continue;
									}
									Sync.log = Sync.log + "File " + fileName + Environment.NewLine;
									Sync.log = Sync.log + "ETag ~ " + etag + Environment.NewLine;
									// When this pairing has no row with this eURLName, the
									// resource is new to the sync database.
									if (Database.dataCount("Item", "folderID=" + data["id"].ToString() + " AND eURLName=" + Sync.QuoteSqlText(fileName)) < 1)
									{
										// Before downloading, a local item of the pairing's
										// message class is looked for whose Subject equals the
										// file name without its extension; for example
										// "abc123.ics" looks for Subject 'abc123'. If one is
										// found, it is linked in the database instead of being
										// downloaded.
										if (rdoItems.Find("[Message Class] = '" + (folderType == 1 ? "IPM.Appointment" : folderType == 2 ? "IPM.Task" : "IPM.Contact") + "' AND [Subject] = '" + Path.GetFileNameWithoutExtension(fileName) + "'") != null)
										{
											remoteItemsList[itemIndex] = resourceUrl;
											try
											{
												RDOMail localItem = rdoItems.Find("[Message Class] = '" + (folderType == 1 ? "IPM.Appointment" : folderType == 2 ? "IPM.Task" : "IPM.Contact") + "' AND [Subject] = '" + Path.GetFileNameWithoutExtension(fileName) + "'");
												Sync.log = Sync.log + "Outlook item found ~ Adding to sync database" + Environment.NewLine;
												DateTime lastModified = localItem.LastModificationTime;
												// The milliseconds are removed and the time is
												// converted to UTC; for example local 10:15:30.750
												// is stored as the UTC form of 10:15:30.000.
												lastModified = lastModified.AddMilliseconds((double)(-lastModified.Millisecond)).ToUniversalTime();
												Database.insertData("Item", "eEntryID, eTag, lastModified, folderID, eURLName", string.Concat(new object[]
												{
													Sync.QuoteSqlText(localItem.ReceivedByName),
													", ",
													Sync.QuoteSqlText(etag),
													", ",
													Sync.QuoteSqlText(lastModified.ToString()),
													", ",
													Convert.ToInt32(data["id"].ToString()),
													", ",
													Sync.QuoteSqlText(fileName)
												}));
												Sync.log = Sync.log + "Sync database ~ Item added" + Environment.NewLine;
											}
											catch (Exception ex17)
											{
												Sync.log = Sync.log + "Error: Unable to add item to sync database ~ " + ex17.Message + Environment.NewLine;
											}
											// The resource is finished whether the insert
											// succeeded or not; it is never downloaded in this
											// branch.
											continue;
										}
										Sync.log = Sync.log + "Unable to locate ~ " + Environment.NewLine;
										// The current directory is switched so that the relative
										// name fileIndex plus extension is written into the type's
										// temp subfolder.
										Directory.SetCurrentDirectory(Path.Combine(GlobalVariable.TmpPath, tmpFolder));
										if (folderType == 1)
										{
											try
											{
												// A failed download skips the resource, and it is
												// not recorded in remoteItemsList.
												resource.Download(resourceUrl, fileIndex.ToString() + Path.GetExtension(fileName));
												Sync.log = Sync.log + "Downloaded ~ " + Path.Combine(new string[]
												{
													GlobalVariable.TmpPath,
													tmpFolder,
													fileIndex.ToString() + Path.GetExtension(fileName)
												}) + Environment.NewLine;
											}
											catch (Exception ex9)
											{
												Sync.log = Sync.log + "Error: Unable to Download ~ " + Path.Combine(new string[]
												{
													GlobalVariable.TmpPath,
													tmpFolder,
													fileIndex.ToString() + Path.GetExtension(fileName)
												}) + Environment.NewLine + ex9.Message + Environment.NewLine;
												continue;
											}
											// The add method receives the same fileIndex that
											// named the downloaded file, together with the name,
											// ETag and pairing id.
											Sync.AddLocalCalendarItem(rdoFolder, rdoItems, fileName, etag, Convert.ToInt32(data["id"].ToString()), data["remotePath"].ToString(), fileIndex);
										}
										else if (folderType == 2)
										{
											try
											{
												resource.Download(resourceUrl, fileIndex.ToString() + Path.GetExtension(fileName));
												Sync.log = Sync.log + "Downloaded ~ " + Path.Combine(new string[]
												{
													GlobalVariable.TmpPath,
													tmpFolder,
													fileIndex.ToString() + Path.GetExtension(fileName)
												}) + Environment.NewLine;
											}
											catch (Exception ex10)
											{
												Sync.log = Sync.log + "Error: Unable to Download ~ " + Path.Combine(new string[]
												{
													GlobalVariable.TmpPath,
													tmpFolder,
													fileIndex.ToString() + Path.GetExtension(fileName)
												}) + Environment.NewLine + ex10.Message + Environment.NewLine;
												continue;
											}
											Sync.AddLocalTaskItem(rdoFolder, rdoItems, fileName, etag, Convert.ToInt32(data["id"].ToString()), data["remotePath"].ToString(), fileIndex);
										}
										else
										{
											try
											{
												resource.Download(resourceUrl, fileIndex.ToString() + Path.GetExtension(fileName));
												Sync.log = Sync.log + "Downloaded ~ " + Path.Combine(new string[]
												{
													GlobalVariable.TmpPath,
													tmpFolder,
													fileIndex.ToString() + Path.GetExtension(fileName)
												}) + Environment.NewLine;
											}
											catch (Exception ex11)
											{
												Sync.log = Sync.log + "Error: Unable to Download ~ " + Path.Combine(new string[]
												{
													GlobalVariable.TmpPath,
													tmpFolder,
													fileIndex.ToString() + Path.GetExtension(fileName)
												}) + Environment.NewLine + ex11.Message + Environment.NewLine;
												continue;
											}
											Sync.AddLocalContactItem(rdoFolder, rdoItems, fileName, etag, Convert.ToInt32(data["id"].ToString()), data["remotePath"].ToString(), fileIndex);
										}
										// The resource is recorded only when the download and the
										// add finished without throwing, because any exception
										// jumps to the resource catch.
										remoteItemsList[itemIndex] = resourceUrl;
									}
									else
									{
										// A matching row is known to exist from the count above;
										// when there are several, the first one read is used.
										IDataReader itemData = Database.getData("Item", "eEntryID, folderType, eTag", "folderID=" + data["id"].ToString() + " AND eURLName=" + Sync.QuoteSqlText(fileName));
										itemData.Read();
										string entryID = itemData["eEntryID"].ToString();
										// When the linked local item is gone and the row's
										// folderType is "2", the remote resource is deleted. For
										// any other folderType, processing falls through to the
										// ETag comparison.
										if (rdoItems.Find("[ReceivedByName] = " + Sync.QuoteSqlText(entryID)) == null)
										{
											if (itemData["folderType"].ToString() == "2")
											{
												Sync.log = Sync.log + "Deleting local Outlook item ~ " + Environment.NewLine;
												try
												{
													resource.Delete(resourceUrl);
													string response = "Remote delete response" + Environment.NewLine + "Status code ~ " + resource.HttpWebResponse.StatusCode.ToString();
													// Every response header is appended to the logged
													// reply as " | Header ~ name: value".
													for (int k = 0; k < resource.HttpWebResponse.Headers.Count; k++)
													{
														response = string.Concat(new string[]
														{
															response,
															" | Header ~ ",
															resource.HttpWebResponse.Headers.Keys[k].ToString(),
															": ",
															resource.HttpWebResponse.Headers.Get(k).ToString()
														});
													}
													Sync.log = Sync.log + "Remote server reply ~ " + Environment.NewLine + response + Environment.NewLine;
													// The database row is removed only on 204 No
													// Content or 200 OK. Any other status keeps the row
													// and skips the resource.
													if (resource.HttpWebResponse.StatusCode != HttpStatusCode.NoContent && resource.HttpWebResponse.StatusCode != HttpStatusCode.OK)
													{
														Sync.log = Sync.log + "Warning: Remote item not deleted ~ " + resource.HttpWebResponse.StatusCode.ToString() + Environment.NewLine;
														continue;
													}
													Sync.log = Sync.log + "Remote item ~ Deleted" + Environment.NewLine;
													Database.deleteData("Item", "eEntryID=" + Sync.QuoteSqlText(entryID) + " AND folderID=" + data["id"].ToString());
													Sync.log = Sync.log + "Sync database ~ Local item Deleted" + Environment.NewLine;
												}
												catch (Exception ex18)
												{
													Sync.log = Sync.log + "Error: Unable to delete remote item." + Environment.NewLine + ex18.Message + Environment.NewLine;
												}
												// Whether the remote delete succeeds or fails, the
												// resource is finished and is not recorded in
												// remoteItemsList.
												continue;
											}
										}
										// A known resource is recorded before the ETag comparison,
										// so it is recorded even when nothing is downloaded.
										remoteItemsList[itemIndex] = resourceUrl;
										// A changed ETag downloads the resource again and passes
										// it to the same add method used for new items; an equal
										// ETag leaves the local item as it is.
										if (etag != itemData["eTag"].ToString())
										{
											Sync.log = Sync.log + "ETag does not match, downloading " + Environment.NewLine;
											Directory.SetCurrentDirectory(Path.Combine(GlobalVariable.TmpPath, tmpFolder));
											if (folderType == 1)
											{
												try
												{
													resource.Download(resourceUrl, fileIndex.ToString() + Path.GetExtension(fileName));
													Sync.log = Sync.log + "Downloaded ~ " + Path.Combine(new string[]
													{
														GlobalVariable.TmpPath,
														tmpFolder,
														fileIndex.ToString() + Path.GetExtension(fileName)
													}) + Environment.NewLine;
												}
												catch (Exception ex12)
												{
													Sync.log = Sync.log + "Error: Unable to Download ~ " + Path.Combine(new string[]
													{
														GlobalVariable.TmpPath,
														tmpFolder,
														fileIndex.ToString() + Path.GetExtension(fileName)
													}) + Environment.NewLine + ex12.Message + Environment.NewLine;
													continue;
												}
												Sync.AddLocalCalendarItem(rdoFolder, rdoItems, fileName, etag, Convert.ToInt32(data["id"].ToString()), data["remotePath"].ToString(), fileIndex);
											}
											else if (folderType == 2)
											{
												try
												{
													resource.Download(resourceUrl, fileIndex.ToString() + Path.GetExtension(fileName));
													Sync.log = Sync.log + "Downloaded ~ " + Path.Combine(new string[]
													{
														GlobalVariable.TmpPath,
														tmpFolder,
														fileIndex.ToString() + Path.GetExtension(fileName)
													}) + Environment.NewLine;
												}
												catch (Exception ex13)
												{
													Sync.log = Sync.log + "Error: Unable to Download ~ " + Path.Combine(new string[]
													{
														GlobalVariable.TmpPath,
														tmpFolder,
														fileIndex.ToString() + Path.GetExtension(fileName)
													}) + Environment.NewLine + ex13.Message + Environment.NewLine;
													continue;
												}
												Sync.AddLocalTaskItem(rdoFolder, rdoItems, fileName, etag, Convert.ToInt32(data["id"].ToString()), data["remotePath"].ToString(), fileIndex);
											}
											else
											{
												try
												{
													resource.Download(resourceUrl, fileIndex.ToString() + Path.GetExtension(fileName));
													Sync.log = Sync.log + "Downloaded ~ " + Path.Combine(new string[]
													{
														GlobalVariable.TmpPath,
														tmpFolder,
														fileIndex.ToString() + Path.GetExtension(fileName)
													}) + Environment.NewLine;
												}
												catch (Exception ex14)
												{
													Sync.log = Sync.log + "Error: Unable to Download ~ " + Path.Combine(new string[]
													{
														GlobalVariable.TmpPath,
														tmpFolder,
														fileIndex.ToString() + Path.GetExtension(fileName)
													}) + Environment.NewLine + ex14.Message + Environment.NewLine;
													continue;
												}
												Sync.AddLocalContactItem(rdoFolder, rdoItems, fileName, etag, Convert.ToInt32(data["id"].ToString()), data["remotePath"].ToString(), fileIndex);
											}
										}
										else
										{
											Sync.log = Sync.log + "ETag match, skipping re-sync..." + Environment.NewLine;
										}
									}
								}
								catch (Exception ex8)
								{
									// A per-resource failure is logged with the resource address
									// and stack trace, and the loop continues with the next
									// resource.
									string resourceError = Environment.NewLine + ex8.Message + Environment.NewLine + ex8.StackTrace + Environment.NewLine + ex8.Source;
									Logging.errorLog(string.Concat(new string[]
									{
										"Error: Unable to sync resource.",
										Environment.NewLine,
										"SyncResource ~ ",
										resourceInfo[j].Address,
										resourceError,
										Environment.NewLine,
										"---------------------------------------------------4"
									}));
								}
							}
							try
							{
								// The COM references to the folder items are released after all
								// resources are done; any failure here is ignored.
								Marshal.ReleaseComObject(rdoFolder.Items);
								Marshal.ReleaseComObject(rdoItems);
							}
							catch
							{
							}
						}
						catch (Exception ex15)
						{
							// An activeFolderID of zero means no pairing id has been set, and then
							// no endTime is written.
							if (Sync.activeFolderID != 0)
							{
								Database.updateData("pair", "endTime = CURRENT_TIMESTAMP", "id=" + Sync.activeFolderID);
							}
							string errorDetails = Environment.NewLine + ex15.Message + Environment.NewLine + ex15.StackTrace + Environment.NewLine + ex15.Source;
							Logging.errorLog(string.Concat(new string[]
							{
								"Error: Unable to sync successfully.",
								errorDetails,
								Environment.NewLine,
								"---------------------------------------------------2"
							}));
						}
					}
				}
			}
			catch (Exception ex16)
			{
				string connectionError = Environment.NewLine + ex16.Message + Environment.NewLine + ex16.StackTrace + Environment.NewLine + ex16.Source;
				Logging.errorLog("Error: Connection Failed." + connectionError);
			}
			// The garbage collection and the call to SyncToRemote come after the outer catch, so
			// the upload pass follows even after a license refusal or a connection error.
			GC.Collect();
			Sync.SyncToRemote();
		}

		/// <summary>
		/// Wraps text in single quotes and doubles any inner quote so that it can sit in a filter
		/// or value list; a null becomes ''. For example, O'Neil becomes 'O''Neil'.
		/// </summary>
		private static string QuoteSqlText(string value)
		{
			return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
		}
    }
}
