using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The client's log: D/I/W/E print a line when its level is at or above GameConfig.LogLvl, and
/// once GetInstance has run every printed line also goes to the writer's file.
/// </summary>
public class Log
{
    private static Log _instance;
    private static readonly object _lockHelper = new object();

    private LogWriter _writer;
    private bool _callbackRegistered;

    private Log()
    {
        _writer = new LogWriter(Application.persistentDataPath + "/Log/");
    }

    public static Log GetInstance()
    {
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new Log();
            }
        }
        return _instance;
    }

    public LogWriter GetLogWriter()
    {
        return _writer;
    }

    /// <summary>
    /// Sends exceptions nobody caught to the log at the Exception level, once.
    /// </summary>
    public void RegisterCallback()
    {
        if (_callbackRegistered)
            return;
        _callbackRegistered = true;
        AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
        {
            Write(ELogLevel.Exception, ELogTag.UnityLog, e.ExceptionObject.ToString(), null);
        };
    }

    public static void D(ELogTag tag, string format, params object[] args)
    {
        Write(ELogLevel.Debug, tag, format, args);
    }

    public static void I(ELogTag tag, string format, params object[] args)
    {
        Write(ELogLevel.Infomative, tag, format, args);
    }

    public static void W(ELogTag tag, string format, params object[] args)
    {
        Write(ELogLevel.Warning, tag, format, args);
    }

    public static void E(ELogTag tag, string format, params object[] args)
    {
        Write(ELogLevel.Error, tag, format, args);
    }

    private static void Write(ELogLevel level, ELogTag tag, string format, object[] args)
    {
        if (level < GameConfig.LogLvl)
            return;

        string content = format;
        if (args != null && args.Length > 0 && format != null)
        {
            try
            {
                content = string.Format(format, args);
            }
            catch (FormatException)
            {
                content = format;
            }
        }

        string line = string.Format("{0:HH:mm:ss.fff} [{1}][{2}] {3}", DateTime.Now, level, tag, content);
        if (level >= ELogLevel.Error)
            Debug.LogError(line);
        else
            Debug.Log(line);

        if (_instance != null && _instance._writer != null)
            _instance._writer.Write(line);
    }
}

/// <summary>
/// Appends log lines to one file per run, named after the start time ("yyyyMMddHHmmss.log").
/// LogUploadHelper closes it to read the file and puts a new stream back into _streamWriter.
/// </summary>
public class LogWriter
{
    public string _pathRoot;
    public string _fileName;
    public FileStream _streamWriter { get; set; }
    public bool UploadLogFlag { get; set; }

    private readonly object _writeLock = new object();

    public LogWriter(string pathRoot)
    {
        _pathRoot = pathRoot;
        _fileName = pathRoot + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
        try
        {
            Directory.CreateDirectory(pathRoot);
            _streamWriter = new FileStream(_fileName, FileMode.Append);
        }
        catch (Exception)
        {
            // No writable folder: lines are printed only.
            _streamWriter = null;
        }
    }

    public void Write(string line)
    {
        lock (_writeLock)
        {
            FileStream stream = _streamWriter;
            if (stream == null || !stream.CanWrite)
                return;
            byte[] bytes = Encoding.UTF8.GetBytes(line + "\n");
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }
    }

    public void CloseWriter()
    {
        lock (_writeLock)
        {
            if (_streamWriter != null)
            {
                _streamWriter.Dispose();
                _streamWriter = null;
            }
        }
    }
}
