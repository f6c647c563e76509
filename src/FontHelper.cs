/*
 * Picks fonts for PDF drawing (XFont) and for the Windows Forms interface (Font) by trying a fixed
 * order of family names and taking the first one that constructs without throwing. The UI path
 * goes through CreateInstalledFont, which turns a silently substituted family into an exception,
 * so the next name in the order gets tried. The remaining members return fixed data: a list of
 * family names and a text guide for installing the font.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;

namespace 发票批量打印
{
    /// <summary>
    /// 字体工具类 - 支持阿里巴巴普惠体字体
    /// </summary>
    public static class FontHelper
    {
        // ==================== 字体常量 ====================
        // 阿里巴巴普惠体（推荐使用）
        public const string AlibabaSansName = "AlibabaSans";
        /// <summary>
        /// Same family spelled with a space; it is tried second in both fallback chains.
        /// </summary>
        public const string AlibabaSansAlternateName = "Alibaba Sans";
        
        // 备选字体
        public const string DefaultFontName = "Microsoft YaHei";
        /// <summary>
        /// Used only in GetRecommendedFonts; neither fallback chain tries it.
        /// </summary>
        public const string NotoSerifScName = "Noto Serif SC";

        /// <summary>
        /// 获取PDF绘图字体
        /// 优先级：阿里巴巴普惠体 > Microsoft YaHei > Arial
        /// </summary>
        public static XFont GetPdfFont(double size = 10, bool bold = false)
        {
            // Each catch falls through to the next name. The last XFont call has no catch, so if
            // it fails its exception reaches the caller.
            try
            {
                // 第一优先：阿里巴巴普惠体
                return new XFont(AlibabaSansName, size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
            }
            catch
            {
                try
                {
                    // 备选：Alibaba Sans（备选名称）
                    return new XFont(AlibabaSansAlternateName, size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                }
                catch
                {
                    try
                    {
                        // 备选：Microsoft YaHei
                        return new XFont(DefaultFontName, size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                    }
                    catch
                    {
                        // 备选：Arial
                        return new XFont("Arial", size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                    }
                }
            }
        }

        /// <summary>
        /// 获取Windows Forms字体
        /// 优先级：阿里巴巴普惠体 > Microsoft YaHei > Arial
        /// </summary>
        public static Font GetUIFont(float size = 10, FontStyle style = FontStyle.Regular)
        {
            // Unlike the PDF chain, the first three steps check that the family is really
            // installed. The final step uses the plain Font constructor, so it skips that check.
            try
            {
                // 第一优先：阿里巴巴普惠体
                return CreateInstalledFont(AlibabaSansName, size, style);
            }
            catch
            {
                try
                {
                    // 备选：Alibaba Sans（备选名称）
                    return CreateInstalledFont(AlibabaSansAlternateName, size, style);
                }
                catch
                {
                    try
                    {
                        // 备选：Microsoft YaHei
                        return CreateInstalledFont(DefaultFontName, size, style);
                    }
                    catch
                    {
                        // 备选：Arial
                        return new Font("Arial", size, style);
                    }
                }
            }
        }

        /// <summary>
        /// 创建字体；字体未安装时抛出异常（Font 构造函数会静默换成默认字体，不抛异常）
        /// </summary>
        private static Font CreateInstalledFont(string familyName, float size, FontStyle style)
        {
            // GetName(1033) asks for the family name in US English (LCID 1033), so the check works
            // under any interface language. If the requested family is missing, GDI+ substitutes
            // another family whose English name won't match, and the request is rejected. The
            // match ignores case, so "alibabasans" would pass.
            var font = new Font(familyName, size, style);
            // 比较英文名称：Font.Name 按界面语言返回本地化名称（如“微软雅黑”）
            if (!string.Equals(font.FontFamily.GetName(1033), familyName, StringComparison.OrdinalIgnoreCase))
            {
                // The caller never receives the substituted font, so it is disposed here to
                // release its handle.
                font.Dispose();
                throw new ArgumentException("字体未安装：" + familyName);
            }
            // The caller owns the returned Font and is responsible for disposing it.
            return font;
        }

        /// <summary>
        /// 获取推荐的字体家族列表
        /// </summary>
        public static string[] GetRecommendedFonts()
        {
            // Each call builds a new array, so a caller can change it without affecting others.
            // The order follows the stated preference, but it lists more names than the fallback
            // chains try.
            return new[]
            {
                AlibabaSansName,      // 阿里巴巴普惠体（推荐）
                AlibabaSansAlternateName,  // 备选名称
                NotoSerifScName,      // 思源宋体（备选）
                "Source Han Serif SC", // 思源宋体标准名称
                DefaultFontName,      // Microsoft YaHei
                "SimSun",             // 宋体
                "Arial"               // Arial
            };
        }

        /// <summary>
        /// 获取字体安装指南
        /// </summary>
        public static string GetFontInstallationGuide()
        {
            // The verbatim literal keeps its line breaks and leading spaces exactly as written, so
            // changing the indentation here changes the displayed text.
            return @"推荐安装阿里巴巴普惠体：

1. 字体下载：
   - 阿里巴巴官方：https://www.alibabadesign.com/alibaba-sans
   - GitHub：https://github.com/alibaba/AlibabaFont
   - 字体天下：https://www.fonts.net.cn/fonts-zh-1-alibaba-1.html

2. 安装方法 (Windows)：
   - 下载字体文件（.ttf 或 .otf）
   - 右键选择「为所有用户安装」
   - 重启应用后生效

3. 推荐字体包（阿里巴巴普惠体）：
   ✓ AlibabaSans (Regular) - 常规体
   ✓ AlibabaSans (Bold) - 粗体
   ✓ AlibabaSans (Light) - 细体
   ✓ AlibabaSans (Medium) - 中等体

4. 特点：
   - 专为人机交互设计
   - 字形简洁现代，易于识别
   - 中英文衔接自然
   - 完全开源免费
   - 可用于商业项目
   - 阿里巴巴官方维护

5. 许可证：
   - OFL (Open Font License)
   - 允许个人和商业使用
   - 允许修改和衍生
   - 推荐但非必须注明出处";
        }
    }
}
