/*
 * Uses xUnit tests to check FontHelper. The PDF tests reset PDFsharp's global font state, install
 * a resolver, and check the size, style and family of the returned XFont. The UI tests check the
 * size and style of a GDI+ font and its fallback to Arial when the preferred families are replaced
 * by a substitute. They also check that the recommended list keeps a fixed order, that each call
 * returns a new array, and that the guide names Alibaba Sans.
 */
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Snippets.Font;
using Xunit;

namespace 发票批量打印.Tests
{
    // GlobalFontSettings is process-wide, so the tests that change it share this one class and never run in parallel.
    public class PdfFontTests
    {
        // Serves only "Microsoft YaHei" and "Arial", both from DejaVu Sans.
        private class YaHeiAndArialResolver : IFontResolver
        {
            /// <summary>
            /// Bold and italic are ignored, and the face name is the family name itself; any other
            /// family gets null, so a lookup for it fails.
            /// </summary>
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return familyName == FontHelper.DefaultFontName || familyName == "Arial" ? new FontResolverInfo(familyName) : null;
            }

            public byte[] GetFont(string faceName)
            {
                // Every face is read from this one DejaVu Sans path, so the test needs that file
                // on the machine.
                return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            }
        }

        [Fact]
        public void GetPdfFontPassesSizeAndBold()
        {
            // The reset drops cached fonts and resolvers left by an earlier test before the
            // fallback resolver is set.
            GlobalFontSettings.ResetFontManagement();
            GlobalFontSettings.FallbackFontResolver = new FailsafeFontResolver();

            XFont bold = FontHelper.GetPdfFont(14, true);
            XFont regular = FontHelper.GetPdfFont(14);

            Assert.Equal(14, bold.Size);
            Assert.Equal(XFontStyleEx.Bold, bold.Style);
            // When the bold argument is left out, the font comes back Regular.
            Assert.Equal(XFontStyleEx.Regular, regular.Style);
        }

        [Fact]
        public void GetPdfFontPassesOverMissingAlibabaNamesToYaHeiBeforeArial()
        {
            GlobalFontSettings.ResetFontManagement();
            GlobalFontSettings.FontResolver = new YaHeiAndArialResolver();

            // Only YaHei and Arial resolve here, so getting YaHei shows that the Alibaba names
            // were skipped and that YaHei is tried before Arial.
            Assert.Equal(FontHelper.DefaultFontName, FontHelper.GetPdfFont().FontFamily.Name);
        }
    }

    public class FontHelperTests
    {
        [Fact]
        public void GetUIFontPassesSizeAndStyle()
        {
            using (Font font = FontHelper.GetUIFont(12, FontStyle.Bold | FontStyle.Italic))
            {
                Assert.Equal(12f, font.Size);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic, font.Style);
            }
        }

        // Alibaba Sans and Microsoft YaHei are missing here, and fonts-liberation serves Arial as Liberation Sans.
        [Fact]
        public void GetUIFontPassesOverSubstitutedFamiliesToArial()
        {
            using (Font arial = new Font("Arial", 12))
            using (Font substitute = new Font(FontHelper.AlibabaSansName, 12))
            using (Font font = FontHelper.GetUIFont(12))
            {
                // This proves that GDI+ quietly substituted a different family for Alibaba Sans
                // instead of failing, so the check that follows really tests the fallback.
                Assert.NotEqual(substitute.Name, arial.Name);
                Assert.Equal(arial.Name, font.Name);
            }
        }

        [Fact]
        public void GetRecommendedFontsIsOrderedAndNewOnEachCall()
        {
            string[] fonts = FontHelper.GetRecommendedFonts();
            Assert.Equal(new[] { "AlibabaSans", "Alibaba Sans", "Noto Serif SC", "Source Han Serif SC", "Microsoft YaHei", "SimSun", "Arial" }, fonts);

            // Changing the returned array must not change what the next call returns.
            fonts[0] = "changed";
            Assert.Equal(FontHelper.AlibabaSansName, FontHelper.GetRecommendedFonts()[0]);
        }

        [Fact]
        public void GetFontInstallationGuideNamesAlibabaSans()
        {
            Assert.Contains(FontHelper.AlibabaSansName, FontHelper.GetFontInstallationGuide());
        }
    }
}
