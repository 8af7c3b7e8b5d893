/*
 * Checks against the live host that an upload returns a page link ending in the file name, that
 * the rewritten direct link serves the same bytes, and that the rewrite splits only at the first
 * two dashes.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using Xunit;

namespace InstantNoelShack.Tests
{
    public class NoelShackTests
    {
        [Fact]
        public void UploadFileExRendLeLienDeLaPageEtLeFichierEstGarde()
        {
            string fichier = Path.Combine(Path.GetTempPath(), "petit.png");
            File.WriteAllBytes(fichier, new byte[] { 137, 80, 0, 13, 10, 255 });

            string lien = new UploadFileExClass().UploadFileEx(fichier, "http://www.noelshack.com/api.php", "fichier", "image/pjpeg", new NameValueCollection(), new CookieContainer());

            Assert.Matches(@"^http://www\.noelshack\.com/\d{4}-\d{2}-\d+-petit\.png$", lien);
            Assert.Equal(File.ReadAllBytes(fichier), new WebClient().DownloadData(new GetImageLink().getLink(lien)));
        }

        [Fact]
        public void GetLinkNeChangeQueLesDeuxPremiersTirets()
        {
            // Dashes after the first two stay inside the file name.
            Assert.Equal("http://image.noelshack.com/fichiers/2026/50/1796939986-mon-image.png",
                new GetImageLink().getLink("http://www.noelshack.com/2026-50-1796939986-mon-image.png"));
        }
    }
}
