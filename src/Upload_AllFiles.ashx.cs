/*
 * Takes the "Filedata" file from a posted form and stores it in the configured upload folder under
 * a new timestamp-based name, keeping its lowercased extension. jpg, png and bmp files are
 * buffered in memory and written in one call, while other files are stream-copied. On success the
 * response is the public path as plain text with status 200. Any exception is logged and turns
 * into status 500 with no path. Numbered Util.WriteLog calls trace how far each request got.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.IO;

namespace BigBigData
{
    /// <summary>
    /// Saves an uploaded file and returns its public path.
    /// </summary>
    public class Upload_AllFiles : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        private Util util = new Util();

        public void ProcessRequest(HttpContext context)
        {
            Util.WriteLog("1.");
            context.Response.ContentType = "text/plain";
            // A negative expiry marks the response as already expired, so clients don't cache the
            // returned path.
            context.Response.Expires = -1;

            Util.WriteLog("2.");
            try
            {
                Util.WriteLog("3.");
                Util.WriteLog("4.");

                HttpPostedFile postedFile = context.Request.Files["Filedata"];
                Util.WriteLog("5.");

                string saveName = System.IO.Path.GetFileNameWithoutExtension(postedFile.FileName);
                if (saveName.Length > 45) {
                    saveName = saveName.Substring(0, 45);
                }
                // GetExtension keeps the leading dot, so "Photo.JPG" gives ".jpg".
                string extension = Path.GetExtension(postedFile.FileName).ToLower();
                
                Util.WriteLog("6.");

                Random random = new Random();
                DateTime uploadTime;

                NewTimeZone myNewTimeZone = new NewTimeZone();
                uploadTime = myNewTimeZone.HKtimeZone();




                // The time format gives 20 digits, and Next(10, 99) returns 10 to 98 because its
                // upper bound is exclusive, so the name is always 22 digits long.
                string saveFileName = uploadTime.ToString("yyyyMMddHHmmssffffff") + random.Next(10, 99);

                Util.WriteLog("7.");
                // The setting is appended straight to the mapped handler directory, so any
                // separator between them must come from the setting itself.
                string directoryUploadMapPath = context.Server.MapPath(".") + ConfigurationManager.AppSettings["UserUploadFolderPath"].ToString();

                // CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(directoryUploadMapPath))
                    Directory.CreateDirectory(directoryUploadMapPath);

                Util.WriteLog("8.");
                // This is a substring test on the lowercased extension: ".png" and ".jpg" take
                // this branch, but ".jpeg" lacks "jpg" and goes the stream-copy route.
                if (extension.Contains("jpg") || extension.Contains("png") || extension.Contains("bmp"))
                {
                    // The buffer is sized from the posted length, so the whole file is held in
                    // memory before it is written.
                    byte[] postedFileBytes = new byte[postedFile.ContentLength];

                    using (Stream inputStream = postedFile.InputStream)
                    {
                        inputStream.Read(postedFileBytes, 0, postedFile.ContentLength);                        
                    }

                    // WriteAllBytes replaces any existing file with the same name.
                    File.WriteAllBytes(context.Server.MapPath(".") + ConfigurationManager.AppSettings["UserUploadFolderPath"].ToString() + "\\" + saveFileName + extension, postedFileBytes);
                    postedFileBytes = null;
                }
                else
                {
                    Util.WriteLog("9.");
                    // File.Create also overwrites an existing file of that name.
                    using (FileStream fileStream = File.Create(context.Server.MapPath(".") + ConfigurationManager.AppSettings["UserUploadFolderPath"].ToString() + "\\" + saveFileName + extension))
                    {

                        // The raw request stream is rewound here and again after the copy, so it
                        // is left at its start for any later reader.
                        context.Request.InputStream.Position = 0;
                        Util.WriteLog("10.");
                        postedFile.InputStream.CopyTo(fileStream);
                        Util.WriteLog("11.");
                        context.Request.InputStream.Seek(0, System.IO.SeekOrigin.Begin);
                    }
                    Util.WriteLog("12.");
                }
                Util.WriteLog("13.");

                // The file is written to the folder named by the setting, but the returned prefix
                // is fixed, so that folder has to be the one served at /UserUpload/ for the path
                // to work.
                context.Response.Write("/UserUpload/" + saveFileName + extension);
                context.Response.StatusCode = 200;

                Util.WriteLog("18.");
            }
            catch (Exception ex)
            {
                // A request without a "Filedata" field leaves postedFile null, so the
                // NullReferenceException that follows ends up here.
                Util.WriteLog("!!! Upload_AllFiles catched: " + ex.Message);
                context.Response.StatusCode = 500;
            }
            Util.WriteLog("19.");
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a fresh handler for each request.
                return false;
            }
        }
    }
}
