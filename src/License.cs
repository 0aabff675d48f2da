/*
 * Reads, checks and renews a locally stored license and a trial record, and talks to a remote
 * license service to activate a key, recheck it and register a trial. Stored files are base64 text
 * whose decoded content goes through substitution tables: TextToHash swaps each character for a
 * table value, and HashToText reads four-character groups back through the same table.
 * LicenseProperty turns a license file into named fields, which CheckLicense and
 * ActivateLicenseKey compare against a stored key copy, the product code and today's date. Each
 * service call sends a fresh key from GenerateApiKey, and a reply is accepted only when
 * CheckSecurityCode derives the expected value from that key and the returned security code. File
 * locations, product settings and the check counter and lock flags are shared through
 * GlobalVariable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Globalization;
namespace nordaren
{
    /// <summary>
    /// Every member that does work is static, so callers use the class without creating an
    /// instance.
    /// </summary>
    class License
    {
        public License()
        {
        }

        /// <summary>
        /// Returns true only when all of these hold: the activated license file exists; its
        /// licensekey field equals the text recovered from the key copy that ActivateLicenseKey
        /// wrote; its status is ACTIVE; its product code matches the upper-cased
        /// GlobalVariable.ProductCode; and today is not past its expiration date. Each failed field
        /// check logs its Exceptions message and returns false. Any thrown error, such as a missing
        /// key copy or an unparsable date, also gives false.
        /// </summary>
        public static bool CheckLicense()
        {
            try
            {
                // With no activated license there is nothing to verify, so this returns false
                // without logging.
                if (!File.Exists(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.ActivatedLicenseFile)))
                {
                    return false;
                }

                // The key copy holds Base64Encode(TextToHash(key)). Base64Decode followed by
                // HashToText turns it back into text that can be compared with the licensekey
                // field. A mismatch logs code 501.
                if (LicenseProperty("licensekey", GlobalVariable.ActivatedLicenseFile) != HashToText(Base64Decode(File.ReadAllText(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderP)))))
                {
                    Logging.errorLog(Exceptions(501, GlobalVariable.ActivatedLicenseFile));
                    return false;
                }

                // The comparison is ordinal and case-sensitive, so only the exact text ACTIVE
                // passes. Anything else logs code 502.
                if (LicenseProperty("status", GlobalVariable.ActivatedLicenseFile) != "ACTIVE")
                {
                    Logging.errorLog(Exceptions(502, GlobalVariable.ActivatedLicenseFile));
                    return false;
                }

                // Here the stored code is compared with the upper-cased product code.
                // ActivateLicenseKey compares it without converting case.
                if (LicenseProperty("productcode", GlobalVariable.ActivatedLicenseFile) != GlobalVariable.ProductCode.ToUpper())
                {
                    Logging.errorLog(Exceptions(503, GlobalVariable.ActivatedLicenseFile));
                    return false;
                }

                // Only the date part is used. A license expiring on day D therefore passes for all
                // of D and fails from the next day on.
                DateTime datenow = DateTime.Now.Date;

                // If the field cannot be read, LicenseProperty returns null, and
                // Convert.ToDateTime turns null into DateTime.MinValue, so the check fails as
                // expired with code 811. Text that the current culture cannot parse throws instead
                // and ends in the catch.
                if (datenow > Convert.ToDateTime(LicenseProperty("expirationdate", GlobalVariable.ActivatedLicenseFile)))
                {
                    Logging.errorLog(Exceptions(811, GlobalVariable.ActivatedLicenseFile));
                    return false;
                }

                return true;
            }
            catch
            {
                // Any exception counts as an invalid license, not as an error for the caller.
                return false;
            }
        }

        /// <summary>
        /// Returns true when TrialCountDown reports at least one day left. With no trial file,
        /// TrialCountDown returns GlobalVariable.TrialDay, so the result then depends only on that
        /// setting being 1 or more.
        /// </summary>
        public static bool CheckTrial()
        {
            try
            {
                if (TrialCountDown() < 1)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the activated license file to the service's CheckLicenseKey and acts on the reply.
        /// If the security code verifies and the returned LicenseKey is not null, there are two
        /// cases. A string shorter than 10 characters is treated as a numeric status: both local
        /// license files are deleted, the message is logged, and the process exits. A longer string
        /// replaces the activated license file and resets the check counter and lock. All other
        /// outcomes, including exceptions, return false.
        /// </summary>
        public static bool CheckLicenseKey()
        {
            try
            {
                // This sets a process-wide ServicePointManager callback, so it also applies to
                // every later HTTPS request in the process.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(handleCert);

                // The key is kept in a local variable because CheckSecurityCode needs the exact
                // string that was sent in order to validate the reply.
                string apiKey = GenerateApiKey();
                LicenseClient.AuthHeader authHeader = new LicenseClient.AuthHeader();
                authHeader.ApiKey = apiKey;

                LicenseClient.CheckLicenseKey licenseInput = new LicenseClient.CheckLicenseKey();
                LicenseClient.CheckLicenseKeyResponse licenseOutput = new LicenseClient.CheckLicenseKeyResponse();
                licenseInput.AuthHeader = authHeader;
                // The raw file text, still base64, is sent as the key rather than any decoded
                // field.
                licenseInput.LicenseKey = File.ReadAllText(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.ActivatedLicenseFile));
                // Builds a zero-padded yyyy/MM/dd HH:mm:ss string. For example, hour 9, minute 5
                // and second 7 become 09:05:07.
                licenseInput.ClientDate = DateTime.Now.Year.ToString("0000") + "/" + DateTime.Now.Month.ToString("00") + "/" + DateTime.Now.Day.ToString("00") + " " + DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" + DateTime.Now.Second.ToString("00");
                // The client code is the MD5 hex of SysUnique.Value(), so it is the same on every
                // call for the same underlying value.
                licenseInput.ClientCode = GetClientCode();
                licenseInput.Hostname = Environment.MachineName;

                LicenseClient.ClientPointService cpService = new LicenseClient.ClientPointServiceClient();
                licenseOutput = cpService.CheckLicenseKey(licenseInput);

                // A reply whose security code does not match the value derived from apiKey is
                // ignored, and the method returns false.
                if (CheckSecurityCode(licenseOutput.SecurityCode, apiKey))
                {
                    string licenseStatus = licenseOutput.LicenseKey;
                    if (licenseStatus != null)
                    {
                        // Both files are deleted before Convert.ToInt32 runs. If the short text is
                        // not numeric, the files are already gone when the exception lands in the
                        // catch and false is returned.
                        if (licenseStatus.Length < 10)
                        {
                            File.Delete(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderP));
                            File.Delete(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.ActivatedLicenseFile));

                            Logging.errorLog(Exceptions(Convert.ToInt32(licenseStatus), GlobalVariable.ActivatedLicenseFile));
                            // Environment.Exit ends the process, so the return true below is only
                            // reached on the replacement branch.
                            Environment.Exit(0);
                        }
                        else
                        {
                            // The service's reply becomes the new local license, so later
                            // LicenseProperty reads decode the server's version.
                            File.WriteAllText(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.ActivatedLicenseFile), licenseStatus);
                            // Clearing the counter and the lock marks the check as passed for
                            // other code that reads these GlobalVariable flags.
                            GlobalVariable.LicenseCheckCounter = 0;
                            GlobalVariable.Lock = false;
                        }

                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the pending license file named by GlobalVariable.LicenseFile, then asks the
        /// service to activate it. When the reply verifies and its StatusCode is 1000, the method
        /// stores the key copy and moves the pending file over the activated one. Local check
        /// failures and any other status code throw an Exception carrying the Exceptions text. A
        /// reply that fails verification returns false. Unlike the check methods, this one has no
        /// catch, so file and service errors also reach the caller.
        /// </summary>
        public static bool ActivateLicenseKey()
        {
            // LicenseProperty returns null for any read or decode failure, so a missing, garbled
            // or short file is reported as code 504.
            if (LicenseProperty("licensekey", GlobalVariable.LicenseFile) == null)
            {
                throw new Exception(Exceptions(504, GlobalVariable.LicenseFile));
            }

            // Compared without case conversion, so the stored code must match
            // GlobalVariable.ProductCode exactly.
            if (LicenseProperty("productcode", GlobalVariable.LicenseFile) != GlobalVariable.ProductCode)
            {
                throw new Exception(Exceptions(503, GlobalVariable.LicenseFile));
            }

            // This is the same process-wide certificate callback that the other service calls
            // install.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(handleCert);

            string apiKey = GenerateApiKey();
            LicenseClient.AuthHeader authHeader = new LicenseClient.AuthHeader();
            authHeader.ApiKey = apiKey;

            LicenseClient.ActivateLicenseKey licenseInput = new LicenseClient.ActivateLicenseKey();
            LicenseClient.ActivateLicenseKeyResponse licenseOutput = new LicenseClient.ActivateLicenseKeyResponse();
            licenseInput.AuthHeader = authHeader;
            // As in CheckLicenseKey, the undecoded file text is sent as the license key.
            licenseInput.LicenseKey = File.ReadAllText(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.LicenseFile));
            licenseInput.ClientCode = GetClientCode();
            licenseInput.Rev = GlobalVariable.Revision;
            licenseInput.Hostname = Environment.MachineName;

            LicenseClient.ClientPointService cpService = new LicenseClient.ClientPointServiceClient();
            licenseOutput = cpService.ActivateLicenseKey(licenseInput);

            if (CheckSecurityCode(licenseOutput.SecurityCode, apiKey))
            {
                // 1000 is the only status treated as success. Every other status is turned into an
                // exception message below.
                if (licenseOutput.StatusCode == 1000)
                {
                    // The key is read again from the pending file. If it comes back null, nothing
                    // is written and the method falls through to return false.
                    if (LicenseProperty("licensekey", GlobalVariable.LicenseFile) != null)
                    {
                        // The key copy must be written before the move, because after the move the
                        // pending file no longer exists for LicenseProperty to read. CheckLicense
                        // later reverses this encoding with Base64Decode and HashToText.
                        File.WriteAllText(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderP), Base64Encode(TextToHash(LicenseProperty("licensekey", GlobalVariable.LicenseFile))));
                        // File.Move throws when the target already exists, so any earlier
                        // activated license is deleted first.
                        if (File.Exists(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.ActivatedLicenseFile)))
                        {
                            File.Delete(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.ActivatedLicenseFile));
                        }

                        File.Move(Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.LicenseFile), Path.Combine(GlobalVariable.AppDataPath, GlobalVariable.ActivatedLicenseFile));

                        return true;
                    }
                }
                else
                {
                    throw new Exception(Exceptions(licenseOutput.StatusCode, GlobalVariable.LicenseFile));
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a new substitution table on every call. TextToHash looks up characters as keys,
        /// and HashToText searches the values to get keys back. GetTextHash calls this once per
        /// character or group, so each call allocates a fresh dictionary.
        /// </summary>
        private static Dictionary<string, string> TextHash()
        {
            Dictionary<string, string> text_hash = new Dictionary<string, string>
            {
                {"VTAppNRROMvJ","dgVOadYaZSbLcnbSL" },
                {"kkfxXugRZUKXf","BQLLBqlbCEHDsbbQx"},
                {"HjCvCFmixowAP","OXXuIKYaEQulcsniB"},
                {"WnNQGyHzbAQAw","JrWZiWdZVuOreOaWa"},
                {"gcrROAcJUmIQl","iijUvPKCAbvBezcwU"},
                {"UTuJbSzLVgZSK","ftZdjJkCTAHWMGPfW"},
                {"kPIsXjmRckqUa","HLNJntbRAvVQSODoZ"},
                {"QCnVuZUrplVPq","LCiMiSskKMFOnFNlw"},
                {"sNEwlyuoQSinU","XnDrISLSuxJdvEtJy"},
                {"AptAcyMYFQbFM","QdMwnktsYkPVXCLER"},
                {"IsSIxzcQgTnmX","NtKuVykqrBVtHNJrh"},
                {"lagCdDczJcVwe","oJDuuHOYrwFuOLkWT"},
                {"MiSkXouNvDyzQ","MeCACxumAWBsVantR"},
                {"zZLinhPOeqBnX","DRMelpRnUBicgUqsq"},
                {"vnyjIfVsHtlZk","ErZkFMlvdfVKhuCNX"},
                {"QhTrZoVVwarVF","PmJWxNIkSqbREHQif"},
                {"PRCTYbQEbOoRX","KkmBqTPeEPMvqQbFS"},
                {"KSBHeKhZLllWV","jWXVkhEXSOkDYcsMj"},
                {"pphmEzrTLwtrS","oRyfPecqLmRkfsdJW"},
                {"IhtBhpVYtXbkI","OxuMurjZGXHsHdCAe"},
                {"GcEqdcVkgCYqs","DmQxGVAIvUriyrTLw"},
                {"fymneGZcIxwlR","CrIqfdVaYrJuWwsvE"},
                {"nKRFOaZmQpnws","MFsspYuIVzFrzIFJy"},
                {"tEoBxqlSidBpI","yOhvPxnPbcjxZkvlB"},
                {"alkSUPoRdkdDQ","kDvQocBjGRFqSbbcm"},
                {"nIStNFljmcyFZ","QmABgHcxDlGQlKeSr"},
                {"kEPJdivdZQNBD","lrtNaJIfbshVjuKxV"},
                {"DzZYMPdidDQWC","akjLIgHegcfzuRXPv"},
                {"RUJHRRmjKSTcH","uzCQmIoDAGiCRXnSH"},
                {"dHxqvTRaiDBEN","QCbhKzOcNmHmVmRGW"},
                {"oitGVnwEkMPul","WyGJKiylDsmgwNbNm"},
                {"ZzpnSBrDxMepi","oQVIxqGEhmFUsQxlk"},
                {"FUSuYGKbAgocZ","ELVgFJnMiPTQsNGuH"},
                {"wMGgOHfedGwIJ","xJPIFYGbSZebMDMxI"},
                {"SqLZwytJfqGhR","tCuVAjaXSTPpCTEhx"},
                {"aaXPGfWCFqNna","aOPbTBMaQjWfbbXqW"},
                {"PnkEepuhwuSsk","GgtcPRPBmYJsDzXcb"},
                {"CGrdwUhMBvoTW","QfJtHNWmNTqbDWgUB"},
                {"GTVWGpotRsivS","ZpEALSCkFtePsaZTE"},
                {"UIeNkbiNwteIj","pPlyrwnoOodZdCXpV"},
                {"JFgGqxVNPtxTA","yiTbatTAHSHPySlGY"},
                {"pUEGvEpsGzOYj","hRIrwQlSwwLMaFVmY"},
                {"YsNjJWcWRtHVp","jDVGMiOMNsIUCKojj"},
                {"nviGkwxTFyngn","SZCtxyyEWtLHIfcPf"},
                {"htqJfAeEisnFO","OOkfDFHndhdvdbgEP"},
                {"XGvnJYcNtLqHy","VZlCzxpNiUGLWZnnc"},
                {"wvuDKZqxHXdLa","zSVosFszKPWipoZjK"},
                {"yRPzZkCUKHxJC","frcXLgptKOLuZLQFZ"},
                {"KAfmkFDOqAECm","UxjuWKXwJJOTBFtem"},
                {"lUPJLMJmSZrdh","THQujkjhvbpyKdFAY"},
                {"PFXipaFonKDLF","NUytBwgIjZlNjNjmN"},
                {"vGrSgXDCvvJME","qKsVHebRWhwSlpEYq"},
                {"uUJGPLLkNqgrK","LjbDpDBiIdTTNsfGm"},
                {"ysjrPQUDFpZYP","VXTfUNqvBPFGJxyVp"},
                {"mvXRhZLFXWqtg","gNptwaKLxnKLoozJX"},
                {"gtuWiQsyjOELn","LbkhyTaHJFcuoTfgw"},
                {"pqkGWSPCQkfOa","ZzCWDWtkwoLPBFCsx"},
                {"lGebrEbzAgirC","TAwgosEeAAZXDttFo"},
                {"qXDrnWzAglHHW","bNQJlalHFgkHMlRYy"}
            };
            return text_hash;
        }

        /// <summary>
        /// Table used only by Hash2ToHash for the first section of a license file. Its values are
        /// the same strings, in the same order, as TextHash's values, so Hash2ToHash output can be
        /// passed straight to HashToText.
        /// </summary>
        private static Dictionary<string, string> Hash2Hash()
        {
            Dictionary<string, string> hash_hash = new Dictionary<string, string>
            {
                {"SJPAQrjMlveRxPockPTMv","dgVOadYaZSbLcnbSL" },
                {"eXbqqWpKjNDcHhzQsGhYc","BQLLBqlbCEHDsbbQx"},
                {"UMqtGCKLFvbSuHFGhszMu","OXXuIKYaEQulcsniB"},
                {"LHNlbyGlWwdkUDxEHyaHo","JrWZiWdZVuOreOaWa"},
                {"ePaiUJlRpVYLUQyLHugSr","iijUvPKCAbvBezcwU"},
                {"iqoJXqgzrRuIemyXCHpDR","ftZdjJkCTAHWMGPfW"},
                {"MWiJguQUFLPXDkDgOiHLs","HLNJntbRAvVQSODoZ"},
                {"HDYnVMSANmyPwsmfITEBY","LCiMiSskKMFOnFNlw"},
                {"IxcDTAcVdMZIEEICCfRRx","XnDrISLSuxJdvEtJy"},
                {"QeFIJUluQIZEoDpRSKPwn","QdMwnktsYkPVXCLER"},
                {"rgroikVLMIicgNEPANHik","NtKuVykqrBVtHNJrh"},
                {"JJvYEfkXsgQlXlEZBdHHO","oJDuuHOYrwFuOLkWT"},
                {"wmfvGRWgLSavauUXtjjth","MeCACxumAWBsVantR"},
                {"pOlaEEsQHRbjwNbovvZlb","DRMelpRnUBicgUqsq"},
                {"mfDddVLpPububyWyHDvNJ","ErZkFMlvdfVKhuCNX"},
                {"vPtsXkTICOvBLIITaeuFz","PmJWxNIkSqbREHQif"},
                {"mSxJAbMPrVhuTyuhebxMS","KkmBqTPeEPMvqQbFS"},
                {"EwTRidSuiEqXZkczZBPcb","jWXVkhEXSOkDYcsMj"},
                {"RNJYLnQOhdNhwiMmDXKKx","oRyfPecqLmRkfsdJW"},
                {"OMfvWueCcceFfWlhVWBSb","OxuMurjZGXHsHdCAe"},
                {"gSMLSVOqIEkTQcgbwlzmh","DmQxGVAIvUriyrTLw"},
                {"DeAkNwVPmMNJeFjOyPple","CrIqfdVaYrJuWwsvE"},
                {"zYSKuADzgBPIOvemllshP","MFsspYuIVzFrzIFJy"},
                {"fglONqzesuScFGFZMQRxE","yOhvPxnPbcjxZkvlB"},
                {"lCDZMlpPegGQdLBkEgIOc","kDvQocBjGRFqSbbcm"},
                {"JZNRnjIjzVjJMdWzIPnOV","QmABgHcxDlGQlKeSr"},
                {"GbHryCcxcdaTIuxrfKGcC","lrtNaJIfbshVjuKxV"},
                {"uXnKMMjERPnQzYUhwocHJ","akjLIgHegcfzuRXPv"},
                {"EowWIchOkKwjxRhtrkDLd","uzCQmIoDAGiCRXnSH"},
                {"qLrAVJFkilXXfsFZyZQhQ","QCbhKzOcNmHmVmRGW"},
                {"IuDIlJEsDrWQJFkUKIEwd","WyGJKiylDsmgwNbNm"},
                {"mSkBDYzJtODIqoPvCGfNp","oQVIxqGEhmFUsQxlk"},
                {"ddTzNmyyPBsMLzMavkBcY","ELVgFJnMiPTQsNGuH"},
                {"NJWIfvsiDQbkkDzeBZgNv","xJPIFYGbSZebMDMxI"},
                {"PKcXppnheeMhLUChEfPpI","tCuVAjaXSTPpCTEhx"},
                {"GzmrJpmVIsLfpBiFGnBWl","aOPbTBMaQjWfbbXqW"},
                {"LmqjRdOngOOZHSBGDDWvG","GgtcPRPBmYJsDzXcb"},
                {"DrIfDaYGCItfmrYesHAiA","QfJtHNWmNTqbDWgUB"},
                {"GCunFtLCIZtQrBiXvWZyT","ZpEALSCkFtePsaZTE"},
                {"ZeDpdJCVqQIvQmaAQBFbv","pPlyrwnoOodZdCXpV"},
                {"UTePjTkQHnKidAnOFJTVs","yiTbatTAHSHPySlGY"},
                {"TOmIKQeELMuNNDnJxlZdh","hRIrwQlSwwLMaFVmY"},
                {"JkqJfBbaDJGUprVGheKhS","jDVGMiOMNsIUCKojj"},
                {"XShGLhgUmOlhfGhJidmlt","OOkfDFHndhdvdbgEP"},
                {"okiHPIcvSgetnJQWeSMmK","VZlCzxpNiUGLWZnnc"},
                {"pOrBAcDsuWnwCBHwmDffF","zSVosFszKPWipoZjK"},
                {"fWCmCCuCIQbspqbgyPAnz","frcXLgptKOLuZLQFZ"},
                {"wjpUZiAvjOknpOMCQGfuQ","UxjuWKXwJJOTBFtem"},
                {"WekmbyukgTGwfvGPxRRNU","THQujkjhvbpyKdFAY"},
                {"XfNGfZPpAVMJcVOGGSzHP","NUytBwgIjZlNjNjmN"},
                {"CnmuihyqnpotgyhgdyBld","qKsVHebRWhwSlpEYq"},
                {"xavLaDDfwYsvhzzQRGzSo","LjbDpDBiIdTTNsfGm"},
                {"ZzDzaJrNbxJpOyGnRxrsG","VXTfUNqvBPFGJxyVp"},
                {"CqtTvBIEmnStwxWrFxDXQ","gNptwaKLxnKLoozJX"},
                {"qzSNnMalFMZCXhKsWEkWM","LbkhyTaHJFcuoTfgw"},
                {"fvNQUnipmXDoVhFUYfQBr","ZzCWDWtkwoLPBFCsx"},
                {"umbvdOpbHeizpSMPmZvZX","TAwgosEeAAZXDttFo"},
                {"kGLqJGnALKiokgFDpWZqJ","bNQJlalHFgkHMlRYy"}
            };
            return hash_hash;
        }

        /// <summary>
        /// Encoding.ASCII turns any character outside ASCII into '?', so such text does not survive
        /// a round trip through Base64Decode.
        /// </summary>
        private static string Base64Encode(string value)
        {
            byte[] encBytes = System.Text.Encoding.ASCII.GetBytes(value);
            string base64Encoded = Convert.ToBase64String(encBytes);

            return base64Encoded;
        }

        /// <summary>
        /// Convert.FromBase64String throws on null or malformed input. Most callers catch this, but
        /// CheckSecurityCode does not, so there it reaches the calling method.
        /// </summary>
        private static string Base64Decode(string value)
        {
            byte[] decodedBytes = Convert.FromBase64String(value);
            string decoded = System.Text.Encoding.ASCII.GetString(decodedBytes);

            return decoded;
        }

        /// <summary>
        /// Returns 32 uppercase hex characters. The per-byte ToLower is undone by the final
        /// ToUpper; for example, byte 0xAB becomes "ab" and then "AB". ClientCodeFormat relies on
        /// this 32-character length.
        /// </summary>
        public static string MD5(string value)
        {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            byte[] bs = System.Text.Encoding.UTF8.GetBytes(value);
            bs = x.ComputeHash(bs);
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (byte b in bs)
            {
                s.Append(b.ToString("x2").ToLower());
            }

            return s.ToString().ToUpper();
        }

        /// <summary>
        /// Replaces each character with its TextHash value and joins the results. A character that
        /// is not a key throws KeyNotFoundException, and null input throws too; both are caught and
        /// return null. An empty string also returns null because the loop never runs.
        /// </summary>
        private static string TextToHash(string value)
        {
            string hash = null;
            try
            {
                for(int i = 0; i < value.Length; i ++)
                {
                    hash += GetTextHash(value[i].ToString(), false);
                }

                return hash;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the input four characters at a time and appends the key whose TextHash value
        /// equals each group. Leftover characters are ignored, so 10 characters give two groups and
        /// the last two are dropped. A group that matches no value adds null, which string
        /// concatenation treats as nothing. Empty or null input returns null.
        /// </summary>
        private static string HashToText(string value)
        {
            string text = null;

            try
            {
                string hashCode = null;
                int count = 0;
                for(int i = 0; i < value.Length; i++)
                {
                    count++;
                    hashCode += value.ElementAt(i).ToString();
                    if(count == 4)
                    {
                        text += GetTextHash(hashCode, true);
                        hashCode = null;
                        count = 0;
                    }
                }

                return text;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the input in five-character groups and appends Hash2Hash[group] for each. Any
        /// group that is not a key throws, and the method returns null. Leftovers are ignored, so
        /// 12 characters give two groups.
        /// </summary>
        private static string Hash2ToHash(string value)
        {
            string hash = null;

            try
            {
                string hashCode = null;
                int count = 0;

                for (int i = 0; i < value.Length; i++)
                {
                    count++;
                    hashCode += value.ElementAt(i).ToString();
                    if (count == 5)
                    {
                        hash += Hash2Hash()[hashCode];
                        hashCode = null;
                        count = 0;
                    }
                }

                return hash;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// With isHash true, this scans every entry for a matching value. If several keys share the
        /// value, the last one enumerated wins; if none match, it returns null. With isHash false,
        /// it indexes by key and throws when the key is absent.
        /// </summary>
        private static string GetTextHash(string value, bool isHash)
        {
            string textHash = null;
            if (isHash)
            {
                IEnumerable<string> procHash = TextHash().Where(p => p.Value == value).Select(p => p.Key);

                foreach(var i in procHash)
                {
                    textHash = i;
                }
            }
            else
            {
                textHash = TextHash()[value];
            }

            return textHash;
        }

        /// <summary>
        /// Reads the named file under AppDataPath, base64-decodes it and splits the result on "==".
        /// The first section goes through Hash2ToHash and HashToText to give ten '~'-separated
        /// license fields. The second goes through HashToText only to give five reseller fields. A
        /// null property returns the whole decoded license-field string. Any failure, such as a
        /// missing file, too few sections or fields, or an unknown property, returns null.
        /// </summary>
        public static string LicenseProperty(string property, string LicenseFile)
        {
            string license = null;

            try
            {
                string getLicense = File.ReadAllText(Path.Combine(GlobalVariable.AppDataPath, LicenseFile));
                getLicense = Base64Decode(getLicense);

                // Without a "==" in the decoded text, data[1] throws, so every lookup returns
                // null, including ones for license fields.
                string[] seperator = { "==" };
                string[] data = getLicense.Split(seperator, StringSplitOptions.None);
                string hashCode = Hash2ToHash(data[0]);
                string licHash = HashToText(hashCode);
                // This is computed even when only a license field is wanted. If it comes back
                // null, the Split below throws, so a bad reseller section makes every named lookup
                // return null.
                string securityHash = HashToText(data[1]);

                if (property != null)
                {
                    // The license section needs at least ten fields and the reseller section at
                    // least five. Fewer makes the list below throw, and the result is null.
                    string[] licValue = licHash.Split('~');
                    string[] sValue = securityHash.Split('~');

                    Dictionary<string, string> list = new Dictionary<string, string>
                    {
                        {"licensekey", licValue[0].ToString()},
                        {"seats", licValue[1].ToString()},
                        {"expirationdate", licValue[2].ToString()},
                        {"status", licValue[3].ToString()},
                        {"remarks", licValue[4].ToString()},
                        {"productname", licValue[5].ToString()},
                        {"productdesc", licValue[6].ToString()},
                        {"productcode", licValue[7].ToString()},
                        {"productversion", licValue[8].ToString()},
                        {"clientname", licValue[9].ToString()},
                        {"reseller", sValue[0].ToString()},
                        {"resellerdesc", sValue[1].ToString()},
                        {"reselleremailaddress", sValue[2].ToString()},
                        {"resellerclientcode", sValue[3].ToString()},
                        {"resellerclientdesc", sValue[4].ToString()},
                    };

                    // For an unknown property, FirstOrDefault returns a default pair whose Value
                    // is null, and ToString on it throws, which the catch turns into a null
                    // result.
                    return list.FirstOrDefault(item => item.Key == property).Value.ToString();
                }
                else
                {
                    // A null property returns the decoded license fields still joined by '~',
                    // without splitting.
                    license = licHash;
                }

            }
            catch
            {

            }

            return license;
        }

        /// <summary>
        /// If no trial file exists, registers a trial with the service. On a verified reply whose
        /// data names this machine's client code, it stores the data in the trial file plus a
        /// ".sur" copy and returns true when TrialCountDown then reports days left. If a trial file
        /// already exists, it makes no service call and only checks TrialCountDown. A short numeric
        /// reply throws with that code's message. Service and decoding errors are not caught here.
        /// </summary>
        public static bool MakeTrial(string firmName = null, string emailAddress = null)
        {
            if (!File.Exists(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderT)))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(handleCert);

                string apiKey = GenerateApiKey();
                LicenseClient.AuthHeader authHeader = new LicenseClient.AuthHeader();
                authHeader.ApiKey = apiKey;

                LicenseClient.TrialLicense trialInput = new LicenseClient.TrialLicense();
                LicenseClient.TrialLicenseResponse trialOutput = new LicenseClient.TrialLicenseResponse();
                trialInput.AuthHeader = authHeader;
                // The client code is sent in the same encoded form that this class uses for its
                // stored files.
                trialInput.ClientData = Base64Encode(TextToHash(GetClientCode()));
                trialInput.FirmName = firmName;
                trialInput.EmailAddress = emailAddress;
                trialInput.ProductCode = GlobalVariable.ProductCode.ToUpper();
                trialInput.ProductVersion = GlobalVariable.ProductVersion.ToUpper();
                trialInput.Rev = GlobalVariable.Revision;
                trialInput.Hostname = Environment.MachineName;

                LicenseClient.ClientPointService cpService = new LicenseClient.ClientPointServiceClient();
                trialOutput = cpService.TrialLicense(trialInput);

                if (CheckSecurityCode(trialOutput.SecurityCode, apiKey))
                {
                    string tempData = trialOutput.TrialData;

                    // A reply shorter than 5 characters is read as a numeric error code. Text that
                    // is not a number makes Convert.ToInt32 throw a FormatException instead.
                    if (tempData.Length < 5)
                    {
                        throw new Exception(Exceptions(Convert.ToInt32(tempData)));
                    }

                    // Field 1 of the decoded trial data must equal this machine's client code.
                    // Otherwise nothing is stored and the method returns false.
                    string[] value = HashToText(Base64Decode(tempData)).Split('~');

                    if (value[1].ToString() == GetClientCode())
                    {
                        try
                        {
                            File.WriteAllText(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderT), tempData);
                            // File.Copy without overwrite throws if the ".sur" file already
                            // exists. The empty catch swallows that, as well as any write error.
                            File.Copy(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderT), Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderT) + ".sur");
                        }
                        catch
                        {

                        }

                        if (TrialCountDown() > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                // The existing trial file decides the result, so repeated calls do not register
                // again.
                if (TrialCountDown() > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns GlobalVariable.TrialDay when there is no trial file. Otherwise it decodes the
        /// file as '~'-separated fields: field 0 is an end date in yyyy/MM/dd and field 1 is a
        /// client code. It returns 0 if the client code differs, the date cannot be parsed, or the
        /// days left fall outside 0 to TrialDay. With TrialDay 30: an end date 5 days ahead gives
        /// 5, one ending today gives 0, and one 40 days ahead gives 0.
        /// </summary>
        public static int TrialCountDown()
        {
            try
            {
                if (File.Exists(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderT)))
                {
                    string[] value = HashToText(Base64Decode(File.ReadAllText(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderT)))).Split('~');

                    if (value[1] != GetClientCode())
                    {
                        return 0;
                    }

                    string[] format = { "yyyy/MM/dd" };
                    // The en-US culture fixes the '/' date separator, so parsing does not depend
                    // on the machine's regional settings.
                    DateTime parse = DateTime.ParseExact(value[0], format, new CultureInfo("en-US"), DateTimeStyles.None);
                    // Both values are at midnight, so Days is a whole number of days and is
                    // negative once the end date has passed.
                    TimeSpan difference = parse - DateTime.Now.Date;

                    if(difference.Days >= 0 && difference.Days <= GlobalVariable.TrialDay)
                    {
                        return difference.Days;
                    }

                    return 0;
                }
                return GlobalVariable.TrialDay;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Decodes the trial file into a dictionary keyed firmname and activationkey from fields 0
        /// and 1. Fields 2 and 3 become emailaddress and mobilenumber only when there are exactly
        /// four fields; otherwise both are "N/A". Returns null when there is no file or decoding
        /// fails.
        /// </summary>
        public static Dictionary<string, string> TrialProperty()
        {
            try
            {
                if (File.Exists(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderT)))
                {
                    string[] value = HashToText(Base64Decode(File.ReadAllText(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderT)))).Split('~');
                    Dictionary<string, string> data = new Dictionary<string, string>();

                    data.Add("firmname", value[0]);
                    data.Add("activationkey", value[1]);

                    if (value.Length == 4)
                    {
                        data.Add("emailaddress", value[2]);
                        data.Add("mobilenumber", value[3]);
                    }
                    else
                    {
                        data.Add("emailaddress", "N/A");
                        data.Add("mobilenumber", "N/A");
                    }

                    return data;
                }


            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Decodes the reseller file, and falls back to a fixed code when reading or base64
        /// decoding throws. HashToText catches its own errors, so content that decodes from base64
        /// but matches no table entries returns null rather than the fallback.
        /// </summary>
        public static string GetResellerCode()
        {
            try
            {
                string value = HashToText(Base64Decode(File.ReadAllText(Path.Combine(GlobalVariable.MicrosoftOutlookComponent, GlobalVariable.MicrosoftBuilderR))));
                return value;
            }
            catch
            {
                return "R2020100001";
            }
        }

        public static string GetClientCode()
        {
            return MD5(SysUnique.Value());
        }

        /// <summary>
        /// Splits the key into 4-4-4-rest groups joined by hyphens; for example, "ABCDEFGHIJKLMNOP"
        /// becomes "ABCD-EFGH-IJKL-MNOP". Input shorter than 12 characters throws
        /// ArgumentOutOfRangeException, and null returns null.
        /// </summary>
        public static string ProductKeyFormat(string productKey)
        {
            if (productKey != null)
            {
                string formattedProductKey = String.Format(
                "{0}-{1}-{2}-{3}",
                productKey.Substring(0, 4),
                productKey.Substring(4, 4),
                productKey.Substring(8, 4),
                productKey.Substring(12));

                return formattedProductKey;
            }
            return null;
        }

        /// <summary>
        /// Splits the ID into seven groups of four plus the rest, so a 32-character client code
        /// becomes eight groups of four. Input shorter than 28 characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string ClientCodeFormat(string clientID)
        {
            if (clientID != null)
            {
                string formattedClientID = String.Format(
                 "{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}",
                 clientID.Substring(0, 4),
                 clientID.Substring(4, 4),
                 clientID.Substring(8, 4),
                 clientID.Substring(12, 4),
                 clientID.Substring(16, 4),
                 clientID.Substring(20, 4),
                 clientID.Substring(24, 4),
                 clientID.Substring(28));

                return formattedClientID;
            }
            return null;
        }

        /// <summary>
        /// Builds the text "output:year/month/day=code" and returns it through TextToHash and
        /// Base64Encode. Here code is a random number from 1 to 9999 and output is
        /// year*(month+day)*code. For month 3, day 4 and code 10, output is the year times 70.
        /// Month plus day is at most 43.
        /// </summary>
        public static string GenerateApiKey()
        {
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            int day = DateTime.Now.Day;

            Random rnd = new Random();
            int code = rnd.Next(1, 10000);
            int output = (year * (month + day)) * code;

            string apiKey = output + ":" + year.ToString() + "/" + month.ToString() + "/" + day.ToString() + "=" + code;

            return Base64Encode(TextToHash(apiKey));
        }

        /// <summary>
        /// Decodes both strings. From the API key's "year/month/day=code" part it computes code1 =
        /// code*(day+month) and tempCode = (year+month+day)*(month+day)+code1, then rebuilds
        /// "tempCode:year/month/day=code1". The reply verifies when the decoded security code
        /// encodes to the same text as that string. For month 3, day 4 and code 10, code1 is 70 and
        /// tempCode is (year+7)*7+70. A null or malformed security code throws out of Base64Decode.
        /// </summary>
        public static bool CheckSecurityCode(string securityCode, string apiKey)
        {
            securityCode = Base64Decode(securityCode);
            securityCode = HashToText(securityCode);
            apiKey = Base64Decode(apiKey);
            apiKey = HashToText(apiKey);

            if (securityCode != null)
            {
                // A decoded security code of 7 characters or fewer is rejected without parsing the
                // API key.
                if (securityCode.Length > 7)
                {
                    string[] tempSecurity = apiKey.Split(':');
                    string[] apiValue = tempSecurity[1].Split('=');

                    int code1 = Convert.ToInt32(apiValue[1]);

                    string apiTemp = apiValue[0];
                    string[] tempValue = apiTemp.Split('/');

                    int code2 = Convert.ToInt32(tempValue[0]);
                    int code3 = Convert.ToInt32(tempValue[1]);
                    int code4 = Convert.ToInt32(tempValue[2]);

                    code1 = code1 * (code4 + code3);
                    int tempCode = ((code2 + code3 + code4) * (code3 + code4)) + code1;

                    string output = tempCode + ":" + code2 + "/" + code3 + "/" + code4 + "=" + code1;
                    string securityCode2 = Base64Encode(TextToHash(output));
                    string securityCode3 = Base64Encode(TextToHash(securityCode));

                    if (securityCode3 != null && securityCode2 != null)
                    {
                        if (securityCode3 == securityCode2)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private static bool handleCert(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a server certificate only when the platform's own validation reported no
            // errors.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Turns a numeric code into the text "ExceptionCode:", the code, a blank line and a
        /// message. Only the branch for the given code sets the message, and an unknown code leaves
        /// it empty. Some messages read fields from licenseFile through LicenseProperty, which adds
        /// nothing when the file cannot be read.
        /// </summary>
        private static string Exceptions(int exceptionCode, string licenseFile = null)
        {
            string step = null;

            if (exceptionCode == 801)
            {
                step = "Invalid license key.\r\nClick request for new license key.";
            }
            if (exceptionCode == 802)
            {
                step = "Your Client ID (" + ClientCodeFormat(GetClientCode()) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 804)
            {
                step = "Your Product Name (" + LicenseProperty("licensekey", licenseFile) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 805)
            {
                step = "Your Product Code (" + LicenseProperty("licensekey", licenseFile) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 806)
            {
                step = "Your Product Version (" + LicenseProperty("resellerclientcode", licenseFile) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 807)
            {
                step = "Your Product Code (" + LicenseProperty("productcode", licenseFile) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 808)
            {
                step = "Your Reseller Code (" + LicenseProperty("licensekey", licenseFile) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 809)
            {
                step = "Limited license keys.\r\nContact administrator to increase license key seats.";
            }
            if (exceptionCode == 810)
            {
                step = "License key that has already been activated by another machine." + ClientCodeFormat(GetClientCode()) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 811)
            {
                step = "Invalid license key.\r\nClick request for new license key." + LicenseProperty("expirationdate", licenseFile) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }

            // Codes 501 to 504 are the ones this class raises from its own local license checks in
            // CheckLicense and ActivateLicenseKey.
            if (exceptionCode == 501)
            {
                step = "Negative license attempt detected.\r\nNegative attempt contains no entries." + LicenseProperty("licensekey", licenseFile) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 502)
            {
                step = "Negative license attempt detected.\r\nClick activation for details.";
            }
            if (exceptionCode == 503)
            {
                step = "Negative license attempt detected.\r\nProvided license key details contains different product code." + LicenseProperty("productcode", licenseFile) + ") does include in provided license key details.\r\nContact administrator to handle this issue.";
            }
            if (exceptionCode == 504)
            {
                step = "Negative license attempt detected.\r\nContains no valid license key details.";
            }

            // The 700-range codes carry trial registration messages.
            if (exceptionCode == 701)
            {
                step = "Failed trial registration.\r\nTrial data error.";
            }
            if (exceptionCode == 702)
            {
                step = "Failed trial registration.\r\nProvided trial data details contains different product code and version.";
            }
            if (exceptionCode == 703)
            {
                step = "Failed trial registration.\r\nProvided trial data details contains different client code.";
            }
            if (exceptionCode == 704)
            {
                step = "Trial license cannot be manually activated!\r\n";
            }

            if (exceptionCode == 815)
            {
                step = "No Internet Connection.";
            }
            if (exceptionCode == 815)
            {
                step = "No Internet Connection.";
            }
            if (exceptionCode == 710)
            {
                step = "Your assigned reseller are not register in this product.";
            }

            return "ExceptionCode:" + exceptionCode.ToString() + "\r\n\r\n" + step;
        }
    }
}
