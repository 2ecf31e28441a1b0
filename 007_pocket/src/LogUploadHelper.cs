/*
 * Sends chosen log files from the log writer's root folder to a report endpoint, one HTTP POST per
 * file, each run as a coroutine. If a listed file is the one the writer is currently writing, the
 * writer is flagged and closed so the file can be read, then reopened in append mode. Each request
 * carries "content=" plus the file text as its body, and platform, version, game id, player uin,
 * trimmed file name and log type in the query string. The server's reply is cut down to the text
 * after its first colon and handed to the callback stored by the most recent UploadLog call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;


public class LogUploadHelper
{
    private const string URL = "http://log.example/cgi-bin/ClientLogReport?";

    public static void UploadLog(List<string> fileList, UploadAction uploadAction = null)
    {
        // Cleared first so that a call with no writer or an empty list leaves no earlier callback
        // behind. The callback is a single shared field, so a later call also changes what
        // still-running requests report to.
        _uploadAction = null;
        LogWriter logWriter = Log.GetInstance().GetLogWriter();

        if (logWriter != null && fileList != null && fileList.Count > 0)
        {
            _uploadAction = uploadAction;
            string currentFilePath = logWriter._fileName;
            // Keeps only the part after the last '/', so "a/b/c.log" gives "c.log", which is
            // compared with the names in fileList.
            string currentFileName = currentFilePath.Substring(currentFilePath.LastIndexOf("/") + 1);

            for (int i = 0; i < fileList.Count; i++)
            {
                string fileName = fileList[i];
                string filePath = Path.Combine(logWriter._pathRoot, fileName);
                bool isCurrentFileName = fileList[i] == currentFileName;

                if (!File.Exists(filePath)) continue;

                try
                {
                    if (isCurrentFileName)
                    {
                        logWriter.UploadLogFlag = true;
                        logWriter.CloseWriter();
                    }
                    // Checked again after the writer is closed, right before the file is opened
                    // for reading.
                    if (File.Exists(filePath))
                    {
                        StreamReader reader = new StreamReader(filePath);
                        string text = reader.ReadToEnd();
                        reader.Dispose();
                        // The text is read in full before the coroutine starts, so reopening the
                        // writer in the finally block does not change what is sent.
                        CoroutineManager.Instance.StartCoroutine(RequestUploadLog(text, fileName));
                    }
                }
                catch (IOException) { continue; }
                finally
                {
                    if (isCurrentFileName)
                    {
                        // Runs for the current file even when reading threw an IOException, so the
                        // writer always gets a stream back; seeking to the end makes new log lines
                        // append.
                        logWriter._streamWriter = new FileStream(currentFilePath, FileMode.Append);
                        logWriter._streamWriter.Seek(0, SeekOrigin.End);
                    }
                }
            }
        }
    }

    private static UploadAction _uploadAction = null;

    public delegate void UploadAction(string result);
    private static void OnLoginResHandler (string result)
    {
        if (_uploadAction != null) _uploadAction(result);
    }

    /// <summary>
    /// Joins the pairs into one Cookie header as name=value separated by "; ", with values
    /// URL-escaped; e.g. {Domain: log.example} gives "Domain=log.example". A null map yields an
    /// empty header dictionary.
    /// </summary>
    private static Dictionary<string, string> GetCookieRequestHeader(Dictionary<string, string> cookies)
    {
        if (cookies == null)
        {
            return new Dictionary<string, string>();
        }
        StringBuilder builder = new StringBuilder();
        foreach (KeyValuePair<string, string> pair in cookies)
        {
            string str = pair.Key;
            string str2 = pair.Value;
            if (builder.Length > 0)
            {
                builder.Append("; ");
            }
            builder.Append(str).Append('=').Append(WWW.EscapeURL(str2));            
        }
        return new Dictionary<string, string> { { "Cookie", builder.ToString() } };
    }

    private static IEnumerator RequestUploadLog(string text, string logName)
    {    
        string clientType = string.Format("clientype={0}", Application.platform.ToString());
        string gameversion = string.Format("gameversion={0}", Version.VersionCode.ToString());
        string gameid = string.Format("gameid={0}", 88.ToString());
        string uin = string.Format("uin={0}", DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.ullUin.ToString());
        // Drops the last four characters of the file name, e.g. "abc.txt" gives "abc"; a name
        // shorter than four characters makes Substring throw.
        string time = string.Format("time={0}", logName.Substring(0, logName.Length - 4));
        string logtype = "logtype=Error";
        // The body is "content=" followed by the file text, sent as UTF-8 bytes with a matching
        // Content-Length header.
        string content = string.Format("content={0}", text);
        string url = string.Format("{0}{1}&{2}&{3}&{4}&{5}&{6}", URL, clientType, gameversion, gameid, uin, time, logtype);

        Dictionary<string, string> postHeader = GetCookieRequestHeader(new Dictionary<string, string> { { "Domain", "log.example" } });
        postHeader.Add("Method", "POST");
        postHeader.Add("Referer", "http://log.example");
        postHeader.Add("Content-Type", "application/octet-stream; charset=UTF-8");

        UTF8Encoding encoding = new UTF8Encoding();
        byte[] data = encoding.GetBytes(content);
        if (data == null) yield break;
        postHeader.Add("Content-Length", data.Length.ToString());
       
        WWW request = new WWW(url, data, postHeader);       
        yield return request;

        // On a transport error the error text is shown in a dialog and the callback is not called.
        if (request.error != null)
        {
            MessageManager.GetInstance().Dialog(request.error);
        }
        else 
        {
            string returnCode = encoding.GetString(request.bytes).ToLower();

            // Keeps the text between the first ':' and the first ','; e.g. "{ret:0,msg:ok}"
            // lowercased becomes "0". A reply with no colon is passed on whole.
            if (returnCode != null && returnCode.Contains(":"))
            {
                int index = returnCode.IndexOf(":") + 1;
                int last = returnCode.IndexOf(",");
                int count = last - index;
                returnCode = returnCode.Substring(index, count);
            }

            OnLoginResHandler(returnCode);    
        }
       request.Dispose();       
    }
}
