/*
 * Wraps the account information service for the site. Every public method creates a client through
 * Create, makes one service call inside ServiceInvoker.Using, captures the reply in a local
 * through the lambda and returns it. The paged list queries build their request from
 * SiteContext.Current with the caller's count and start index, and the matching count queries use
 * the context's current account number. The summary, balance and waiver calls take the account
 * number from the caller. The statement and invoice downloads arrive as zip streams and are
 * reduced to the first PDF entry inside them.
 */
using System;
using System.IO;
using System.Linq;
using GalroTia.ServiceModel;
using Galrotia.SYNOLIO.Service.Data;
using Galrotia.SYNOLIO.Site.Core.Account;
using Ionic.Zip;

namespace Galrotia.SYNOLIO.Site.Core.Services
{
    public static class AccountInfoController
    {
        private const string ServiceName = "AccountInfoService";

        /// <summary>
        /// Computed once when the class is first used, so a later change to
        /// AppSettings.WcfConnection is not picked up; it names the client endpoint configuration.
        /// </summary>
        private static readonly string EndpointConfigurationName =
            ServiceName + AppSettings.WcfConnection;

        /// <summary>
        /// Builds a new client each time it is called; the address comes from AppSettings for this
        /// service name.
        /// </summary>
        private static AccountInfoServiceClient Create()
        {
            return new AccountInfoServiceClient(EndpointConfigurationName, AppSettings.GetWcfEndPoint(ServiceName));
        }

        public static BinCollectionHistory[] GetBinCollectionHistory(int count, int startIndex)
        {
            // Stays null if Using returns without running the call.
            BinCollectionHistory[] result = null;
            // CreateRequest on the current site context wraps count and startIndex, so which
            // records are returned depends on that context rather than on a parameter here.
            ServiceInvoker.Using(Create, client => result = client.GetBinCollectionHistory(SiteContext.Current.CreateRequest(count, startIndex)));

            return result;
        }

        public static int GetBinCollectionHistoryCount()
        {
            int result = 0;
            // Counts use the context's CurrentAccountNumber, giving the total that goes with the
            // paged query above.
            ServiceInvoker.Using(Create, client => result = client.GetBinCollectionHistoryCount(SiteContext.Current.CurrentAccountNumber));

            return result;
        }

        /// <summary>
        /// Unlike the paged queries, this call takes the account number from the caller rather than
        /// from the site context.
        /// </summary>
        public static AccountSummary GetAccountSummary(string accountNumber)
        {
            AccountSummary result = null;
            ServiceInvoker.Using(Create, client => result = client.GetAccountSummary(accountNumber));

            return result;
        }

        public static AccountBalance GetAccountBalance(string accountNumber)
        {
            AccountBalance result = null;
            ServiceInvoker.Using(Create, client => result = client.GetAccountBalance(accountNumber));

            return result;
        }

        public static CollectionPoint[] GetCollectionPoints(int count, int startIndex)
        {
            CollectionPoint[] result = null;
            ServiceInvoker.Using(Create, client => result = client.GetCollectionPoints(SiteContext.Current.CreateRequest(count, startIndex)));

            return result;
        }

        public static int GetCollectionPointsCount()
        {
            int result = 0;
            ServiceInvoker.Using(Create, client => result = client.GetCollectionPointsCount(SiteContext.Current.CurrentAccountNumber));

            return result;
        }

        public static InvoiceHistory[] GetInvoiceHistory(int count, int startIndex)
        {
            InvoiceHistory[] result = null;
            ServiceInvoker.Using(Create, client => result = client.GetInvoiceHistory(SiteContext.Current.CreateRequest(count, startIndex)));

            return result;
        }

        public static int GetInvoiceHistoryCount()
        {
            int result = 0;
            ServiceInvoker.Using(Create, client => result = client.GetInvoiceHistoryCount(SiteContext.Current.CurrentAccountNumber));

            return result;
        }

        public static StatementHistory[] GetStatementHistory(int count, int startIndex)
        {
            StatementHistory[] result = null;
            ServiceInvoker.Using(Create, client => result = client.GetStatementHistory(SiteContext.Current.CreateRequest(count, startIndex)));

            return result;
        }

        public static int GetStatementHistoryCount()
        {
            int result = 0;
            ServiceInvoker.Using(Create, client => result = client.GetStatementHistoryCount(SiteContext.Current.CurrentAccountNumber));

            return result;
        }

        public static Data.File GetStatementHistoryFile(int fileId, int userId)
        {
            int length = 0;
            Stream stream = null;
            string fileName = null;
            // The service returns the file name and a stream through out parameters, with a byte
            // length as its return value; CreateFile then reads the stream as a zip archive.
            ServiceInvoker.Using(Create, client => length = client.GetStatementHistoryFile(fileId, userId, out fileName, out stream));

            return CreateFile(stream, fileName, length);
        }

        public static Data.File GetInvoiceFile(int fileId, int userId)
        {
            int length = 0;
            Stream zipStream = null;
            string fileName = null;
            // Invoice files take the same path: a zip from the service, unpacked to its PDF.
            ServiceInvoker.Using(Create, client => length = client.GetInvoiceFile(fileId, userId, out fileName, out zipStream));

            return CreateFile(zipStream, fileName, length);
        }

        public static LiftChargeHistory[] GetLiftChargeHistory(int count, int startIndex)
        {
            LiftChargeHistory[] result = null;
            ServiceInvoker.Using(Create, client => result = client.GetLiftChargeHistory(SiteContext.Current.CreateRequest(count, startIndex)));

            return result;
        }

        public static int GetLiftChargeHistoryCount()
        {
            int result = 0;
            ServiceInvoker.Using(Create, client => result = client.GetLiftChargeHistoryCount(SiteContext.Current.CurrentAccountNumber));

            return result;
        }


        public static PaymentHistory[] GetPaymentHistory(int count, int startIndex)
        {
            PaymentHistory[] result = null;
            ServiceInvoker.Using(Create, client => result = client.GetPaymentHistory(SiteContext.Current.CreateRequest(count, startIndex)));

            return result;
        }

        public static int GetPaymentHistoryCount()
        {
            int result = 0;
            ServiceInvoker.Using(Create, client => result = client.GetPaymentHistoryCount(SiteContext.Current.CurrentAccountNumber));

            return result;
        }

        /// <summary>
        /// Returns null when the archive holds no PDF. FileLength is the length of the extracted
        /// PDF, not the service-reported length, which only sizes the buffer for the downloaded
        /// stream.
        /// </summary>
        private static Data.File CreateFile(Stream zipStream, string fileName, int length)
        {
            Stream stream = ExtractFile(zipStream, ".pdf", length);
            return stream == null
                       ? null
                       : new Data.File
                             {
                                 FileLength = (int) stream.Length,
                                 FileName = fileName,
                                 FileStream = stream
                             };
        }

        private static Stream ExtractFile(Stream zip, string extension, int length)
        {
            // The incoming stream is first copied fully into memory. Length only sets the initial
            // capacity, so a wrong value just costs resizing, while a negative one makes
            // MemoryStream throw.
            using(var stream = new MemoryStream(length))
            {
                GalroTia.IO.StreamPipe.Transfer(zip, stream);
                // Rewinds after the copy; otherwise ZipFile.Read would start at the end of the
                // buffer.
                stream.Position = 0;
                using (var z = ZipFile.Read(stream))
                {
                    // Takes the first entry whose name ends with the extension, using EndsWith's
                    // case- and culture-sensitive comparison, so "bill.PDF" would not match
                    // ".pdf".
                    ZipEntry e = z.Entries.FirstOrDefault(e1 => e1.FileName.EndsWith(extension));
                    if (e != null)
                    {
                        // A separate stream holds the result because the archive buffer is
                        // disposed when the using block ends; the caller owns this stream.
                        var result = new MemoryStream();
                        e.Extract(result);
                        result.Position = 0;
                        return result;
                    }
                }
            }
            // Reached when no entry matches the extension.
            return null;
        }

        /// <summary>
        /// Takes the account number from the caller, like the summary and balance calls.
        /// </summary>
        public static WaiverBalance[] GetWaiverBalances(string accountNumber)
        {
            WaiverBalance[] result = null;
            ServiceInvoker.Using(Create, client => result = client.GetWaiverBalances(accountNumber));

            return result;
        }
    }
}
