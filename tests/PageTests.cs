using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace BigBigData.Tests
{
    public class PageTests
    {
        /// <summary>
        /// UploadTests shares this client, so one instance serves every request.
        /// </summary>
        public static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// The site must already be listening here; these tests never start it.
        /// </summary>
        public const string Site = "http://127.0.0.1:8080/";

        private static async Task<string> GetThroughMasterPage(string page)
        {
            HttpResponseMessage response = await Client.GetAsync(Site + page);
            string html = await response.Content.ReadAsStringAsync();

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The ctl00_ prefix comes from the master page's naming container. A page rendered
            // without the master would emit a plain form1 id.
            Assert.Contains("id=\"ctl00_form1\"", html);
            return html;
        }

        [Fact]
        public async Task InputPageOffersTheUploadThroughTheMasterPage()
        {
            string html = await GetThroughMasterPage("Input.aspx");

            // Filedata is the field name the upload tests post under.
            Assert.Contains("<input type=\"file\" name=\"Filedata\" />", html);
            Assert.Contains("formaction=\"Upload_AllFiles.ashx\" formenctype=\"multipart/form-data\"", html);
        }

        [Fact]
        public async Task AnalyzePageOpensThroughTheMasterPage()
        {
            await GetThroughMasterPage("Analyze.aspx");
        }
    }
}
