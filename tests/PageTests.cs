using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace BigBigData.Tests
{
    public class PageTests
    {
        public static readonly HttpClient Client = new HttpClient();

        public const string Site = "http://127.0.0.1:8080/";

        [Fact]
        public async Task InputPageOffersTheUploadThroughTheMasterPage()
        {
            HttpResponseMessage response = await Client.GetAsync(Site + "Input.aspx");
            string html = await response.Content.ReadAsStringAsync();

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("id=\"ctl00_form1\"", html);
            Assert.Contains("<input type=\"file\" name=\"Filedata\" />", html);
            Assert.Contains("formaction=\"Upload_AllFiles.ashx\" formenctype=\"multipart/form-data\"", html);
        }

        [Fact]
        public async Task AnalyzePageOpensThroughTheMasterPage()
        {
            HttpResponseMessage response = await Client.GetAsync(Site + "Analyze.aspx");
            string html = await response.Content.ReadAsStringAsync();

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("id=\"ctl00_form1\"", html);
        }
    }
}
