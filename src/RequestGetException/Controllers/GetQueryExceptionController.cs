/*
 * Accepts POSTs at the application root and appends each raw request body as one line to a text
 * file. The files sit in dated folders and are named to the second. The reply is 202 Accepted once
 * the body is read. If reading fails, the exception is logged and the reply is 406 NotAcceptable.
 * A failed file write is logged inside LogRawDataToFile and swallowed, so the caller still gets
 * 202.
 */
using LOGS;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Configuration;
namespace RequestGetException.Controllers
{
    public class GetQueryExceptionController : ApiController
    {
        ClsMaintainLog obj_log = new ClsMaintainLog();
        // One lock for all requests, so appends to the same per-second file do not collide.
        static readonly object fileLock = new object();
        string TestMode = ConfigurationManager.AppSettings["TestMode"].ToLower();
       
        [HttpPost]
        [Route("")]
        public HttpResponseMessage ProcessRequest(HttpRequestMessage Request)
        {
            HttpResponseMessage response = null;
            try
            {
                // Read raw content as string
                var content = Request.Content;
                // .Result blocks the request thread until the whole body has been read as text.
                string rawData = content.ReadAsStringAsync().Result;
                LogRawDataToFile(rawData);
                // Returned even when the write to disk failed, because LogRawDataToFile never
                // rethrows.
                response = Request.CreateResponse(HttpStatusCode.Accepted);
            }
            catch (Exception ex)
            {
                obj_log.WriteApplicationLog("ResponsePayLogs", "CheckTransactionStatus", "Exception", ex.ToString());
                response = Request.CreateResponse(HttpStatusCode.NotAcceptable);
            }

            return response;
        }
        private void LogRawDataToFile(string data)
        {
            try
            {
                // The folder is dated D:\UPITXN\yyyy\MM\dd. Now is read once, so the folder and the
                // file name carry the same date.
                DateTime now = DateTime.Now;
                // Each part comes from the same now value, so the folder and the file name always
                // agree on the date.
                string basePath = Path.Combine("D:\\UPITXN",
                                               now.ToString("yyyy"),
                                               now.ToString("MM"), now.ToString("dd"));

                // Directory.CreateDirectory also creates any missing parent folders, such as a new
                // year or month.
                if (!Directory.Exists(basePath))
                {
                    Directory.CreateDirectory(basePath);
                }

                // One file per second. For example, two requests at 14:05:09 both append to the
                // file ending _140509.txt, each on its own line.
                string filePath = Path.Combine(basePath,
                                               $"Request_{now:yyyyMMdd_HHmmss}.txt");

                lock (fileLock)
                {
                    File.AppendAllText(filePath, data + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                obj_log.WriteApplicationLog("ResponsePayLogs",
                                            "LogRawDataToFile",
                                            "Error writing raw data to file",
                                            ex.ToString());
            }
        }
    }
}
