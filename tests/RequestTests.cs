/*
 * Sends POST requests to "/" through an in-memory HttpServer configured by the app's WebApiConfig,
 * then checks the files under D:\UPITXN\yyyy\MM\dd and the ResponsePayLogs log. A file body must
 * end up in one file named Request_ followed by a date and time stamp, and parallel posts must
 * lose no body. The tests also check that a failed file write still answers Accepted and is
 * logged, and that an unreadable body answers NotAcceptable and is logged. Dispose removes Root,
 * whether it is a file or a folder, and the log folder after every test, so each test starts with
 * an empty day folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using RequestGetException;
using Xunit;

namespace Tests
{
    /// <summary>POST / through the app's own WebApiConfig, in memory.</summary>
    public class RequestTests : IDisposable
    {
        /// <summary>
        /// A fixed absolute path shared by every test in this class, which is why Dispose deletes
        /// it after each test.
        /// </summary>
        const string Root = "D:\\UPITXN";
        static readonly string LogFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ResponsePayLogs");

        static HttpResponseMessage Post(HttpContent content)
        {
            // A fresh configuration for each request, registered by the app itself, so routing
            // matches the app.
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            using (var invoker = new HttpMessageInvoker(new HttpServer(config)))
            {
                var request = new HttpRequestMessage(HttpMethod.Post, "http://localhost/") { Content = content };
                // Blocks on .Result so each test stays synchronous.
                return invoker.SendAsync(request, CancellationToken.None).Result;
            }
        }

        static string TodaysFolder()
        {
            DateTime now = DateTime.Now;
            return Path.Combine(Root, now.ToString("yyyy"), now.ToString("MM"), now.ToString("dd"));
        }

        static string TodaysLog()
        {
            return File.ReadAllText(Path.Combine(LogFolder, $"Log_{DateTime.Now:yyyyMMdd}.txt"));
        }

        [Fact]
        public void PostStoresTheBodyInTodaysFileAndAnswersAccepted()
        {
            Assert.Equal(HttpStatusCode.Accepted, Post(new StringContent("<RespPay>body-1</RespPay>")).StatusCode);

            string folder = TodaysFolder();
            string file = Assert.Single(Directory.GetFiles(folder));
            // The file name pattern is Request_ followed by 8 digits, an underscore and 6 digits,
            // with a .txt extension.
            Assert.Matches(new Regex(@"Request_\d{8}_\d{6}\.txt$"), file);
            Assert.Contains("<RespPay>body-1</RespPay>", File.ReadAllLines(file));
        }

        [Fact]
        public void ConcurrentPostsKeepEveryBody()
        {
            // 1 << 20 is 1,048,576 characters; the index i is put in front so that each of the 20
            // bodies differs.
            string body = new string('x', 1 << 20);
            Parallel.For(0, 20, i => Assert.Equal(HttpStatusCode.Accepted, Post(new StringContent(i + body)).StatusCode));

            string folder = TodaysFolder();
            // Lines are counted rather than files, and each body holds no newline, so 20 lines
            // means no body was lost, even if several bodies share one file.
            Assert.Equal(20, Directory.GetFiles(folder).SelectMany(File.ReadAllLines).Count());
        }

        [Fact]
        public void FailedFileWriteIsLoggedAndStillAccepted()
        {
            // A file at Root makes creating the year/month/day folders under it fail, which drives
            // the write-error path.
            File.WriteAllText(Root, "a file where the folder should be");

            Assert.Equal(HttpStatusCode.Accepted, Post(new StringContent("body-2")).StatusCode);
            // The entry names LogRawDataToFile, and the response was still Accepted.
            Assert.Contains("LogRawDataToFile", TodaysLog());
        }

        [Fact]
        public void UnreadableBodyIsLoggedAndNotAcceptable()
        {
            // Reading the request body fails, which gives 406 and a log entry naming
            // CheckTransactionStatus.
            Assert.Equal(HttpStatusCode.NotAcceptable, Post(new UnreadableContent()).StatusCode);
            Assert.Contains("CheckTransactionStatus", TodaysLog());
        }

        /// <summary>
        /// Content whose body can never be read: serializing throws an IOException.
        /// </summary>
        class UnreadableContent : HttpContent
        {
            protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
            {
                throw new IOException("connection reset");
            }

            protected override bool TryComputeLength(out long length)
            {
                // Returning false means no Content-Length is known, so the body has to be read
                // through SerializeToStreamAsync, which throws.
                length = 0;
                return false;
            }
        }

        public void Dispose()
        {
            // The file is checked first because the failed-write test leaves a file, not a folder,
            // at Root.
            if (File.Exists(Root)) File.Delete(Root);
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            if (Directory.Exists(LogFolder)) Directory.Delete(LogFolder, true);
        }
    }
}
