using System.Text.RegularExpressions;

namespace UILogic
{
    /// <summary>
    /// Turns map positions written in chat text ("X:12 Y:34", "x:12,y:34" as the position share
    /// and the troop screens show them, one-based) into NGUI url links whose payload is the
    /// zero-based cell "x|y"; UIChatItem reads that payload under the touch and goes there.
    /// </summary>
    public static class LinkReplacer
    {
        private static readonly Regex sPositionRegex = new Regex(
            @"[xX]\s*[:：]\s*(\d+)\s*[,，]?\s*[yY]\s*[:：]\s*(\d+)");

        /// <summary>
        /// Text without a position comes back unchanged.
        /// </summary>
        public static string ReplacePositionLink(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return content;
            }

            return sPositionRegex.Replace(content, ReplaceMatch);
        }

        private static string ReplaceMatch(Match match)
        {
            int x;
            int y;
            // Shown coordinates start at 1, map cells at 0; a 0 shown is no real cell.
            if (!int.TryParse(match.Groups[1].Value, out x) || !int.TryParse(match.Groups[2].Value, out y) || x < 1 || y < 1)
            {
                return match.Value;
            }

            return string.Format("[url={0}|{1}][u]{2}[/u][/url]", x - 1, y - 1, match.Value);
        }
    }
}
