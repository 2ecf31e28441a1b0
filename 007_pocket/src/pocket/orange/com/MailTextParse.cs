/*
 * Splits a mail string into display text and parameters. The text before the first "{" becomes
 * SourceText, and the part inside the braces is lowercased and read as "&"-separated key=value
 * pairs. The current GameInfo Uin appearing in the text is replaced by a coloured nickname. Text
 * after the "}" is dropped, and null or empty input returns a bean with every field null.
 */
using System;

namespace pocket.orange.com
{
    public class MailTextParaHandle : ITextParse
    {
        public MailTextParaHandle()
        {

        }

        public ParseBaseBean Para(string text)
        {
            MailParseBean mailParaseBean = new MailParseBean();
            if (!string.IsNullOrEmpty(text))
            {
                int firstIndex = text.IndexOf("{");
                // The "}" is searched only after the "{", so a stray "}" earlier in the text is
                // ignored.
                int secondeIndex = firstIndex >= 0 ? text.IndexOf("}", firstIndex) : -1;
                string tmpText = text;
                if (firstIndex >= 0)
                {
                    tmpText = text.Substring(0, firstIndex);
                    // With "ab{type=1}" the indexes are 2 and 9, so the length is 6 and the slice
                    // is "type=1". A "{" with no later "}" makes the length negative and no
                    // parameters are read.
                    int length = secondeIndex - firstIndex - 1;
                    string parsePara = length >= 0 ? text.Substring(firstIndex + 1, length) : string.Empty;
                    if (!string.IsNullOrEmpty(parsePara))
                    {
                        parsePara = parsePara.ToLower();
                        string[] chs = parsePara.Split('&');
                        for (int i = 0; i < chs.Length; i ++)
                        {
                            // Keys are matched by substring in this order, so any pair containing
                            // "type" is taken as the type even if it also contains "value". A pair
                            // without "=" throws IndexOutOfRangeException. For example,
                            // "type=1&value=500" gives Type "1" and Value "500".
                            if (chs[i].Contains("type"))
                            {
                                mailParaseBean.Type = chs[i].Split('=')[1];
                            }
                            else if (chs[i].Contains("tittle"))
                            {
                                mailParaseBean.Tittle = "[u]" + chs[i].Split('=')[1] + "[/u]";
                            }
                            else if (chs[i].Contains("value"))
                            {
                                mailParaseBean.Value = chs[i].Split('=')[1];
                            }
                        }
                    }
                }
                if (tmpText.Contains(GameInfo.Instance().Uin.ToString()))
                {
                    // In NGUI labels, [FFCC33] sets the colour and [-] restores the previous one.
                    tmpText = tmpText.Replace(GameInfo.Instance().Uin.ToString(), "[FFCC33]" + GameInfo.Instance().NickName + "[-]");
                }
                mailParaseBean.SourceText = tmpText;
            }
            return mailParaseBean;
        }
    }

    public class ParseBaseBean
    {
    
    }

    public class MailParseBean : ParseBaseBean
    {
        public string SourceText;
        public string Type;
        public string Tittle;
        public string Value;
    }
}
