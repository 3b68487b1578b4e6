using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace BigBigData.Tests
{
    public class UploadTests
    {
        /// <summary>
        /// Four levels up from the test build output reach src, where the site writes uploads and
        /// logs.
        /// </summary>
        private static readonly string SiteFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/");

        private static async Task<string> Post(MultipartFormDataContent form)
        {
            HttpResponseMessage response = await PageTests.Client.PostAsync(PageTests.Site + "Upload_AllFiles.ashx", form);
            Assert.Equal("text/plain", response.Content.Headers.ContentType.MediaType);
            return await response.Content.ReadAsStringAsync();
        }

        [Theory]
        [InlineData("notes.txt")]
        [InlineData("picture.png")]
        [InlineData("notes.ashx")]
        public async Task UploadIsSavedAndServedUnderItsPublicPath(string fileName)
        {
            // A fresh Guid keeps a file left over from an earlier run from matching the bytes.
            byte[] bytes = Encoding.UTF8.GetBytes("bytes of " + fileName + " " + Guid.NewGuid());
            MultipartFormDataContent form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(bytes), "Filedata", fileName);

            string path = await Post(form);

            Assert.Matches(@"^/UserUpload/\d{22}" + Path.GetExtension(fileName) + "$", path);
            Assert.Equal(bytes, File.ReadAllBytes(SiteFolder + path));
            // The returned path starts with "/" and Site already ends with one, so the first
            // character is dropped.
            Assert.Equal(bytes, await PageTests.Client.GetByteArrayAsync(PageTests.Site + path.Substring(1)));
        }

        [Fact]
        public async Task PostWithoutFileIsCaughtAndLogged()
        {
            string log = SiteFolder + "Log/" + new NewTimeZone().HKtimeZone().ToString("yyyyMMdd") + ".txt";
            // Lines are counted first so only entries from this request are checked. A missing log
            // counts as zero lines.
            int linesBefore = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            MultipartFormDataContent form = new MultipartFormDataContent();
            // A form with no Filedata part makes the handler fail. It still answers with an empty
            // text body and logs the error.
            form.Add(new StringContent("nothing"), "other");

            Assert.Equal("", await Post(form));
            Assert.Contains(File.ReadAllLines(log).Skip(linesBefore), line => Regex.IsMatch(line, @"^\d\d:\d\d:\d\d !!! Upload_AllFiles catched: "));
        }
    }
}
