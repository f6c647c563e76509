/*
 * Takes an output PDF path and a font size from the command line, draws a bold line and a regular
 * line with FontHelper's PDF fonts on one page, and saves it. It then prints a FontHelper UI
 * font's family, size and style, the recommended font list, and the installation guide.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace 发票批量打印
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Both the path and the size are required; with fewer than two arguments it returns 1
            // before any font or file work.
            if (args.Length < 2)
            {
                Console.WriteLine("用法: FontHelperExample.exe <输出PDF路径> <字号>");
                return 1;
            }
            // double.Parse uses the current culture and throws on text that is not a number.
            double size = double.Parse(args[1]);

            // Stand-in for the Windows fonts: serves every family with the font the package carries.
            GlobalFontSettings.FallbackFontResolver = new FailsafeFontResolver();

            var document = new PdfDocument();
            using (var gfx = XGraphics.FromPdfPage(document.AddPage()))
            {
                gfx.DrawString("FontHelper: bold line", FontHelper.GetPdfFont(size, true), XBrushes.Black, 40, 60);
                // The second baseline sits 2 × size below the first, so size 12 puts it at y = 84,
                // a full line below y = 60.
                gfx.DrawString("FontHelper: regular line", FontHelper.GetPdfFont(size), XBrushes.Black, 40, 60 + 2 * size);
            }
            // The document is saved only after the using block has disposed the graphics for the
            // page.
            document.Save(args[0]);
            Console.WriteLine("PDF: " + args[0]);

            // The UI font is a GDI+ Font, so it is disposed, and the size is narrowed to float.
            using (Font font = FontHelper.GetUIFont((float)size, FontStyle.Bold))
                Console.WriteLine("UI font: " + font.FontFamily.Name + ", " + font.Size + ", " + font.Style);
            Console.WriteLine("Recommended: " + string.Join(", ", FontHelper.GetRecommendedFonts()));
            Console.WriteLine(FontHelper.GetFontInstallationGuide());
            return 0;
        }
    }
}
