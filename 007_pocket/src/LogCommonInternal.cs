/*
 * Holds one log entry's level, tag, time, text, captured stack frames and packed form, plus the
 * level thresholds at or above which an entry prints its stack, survives partial cleanup, or
 * triggers a full upload.
 */
using System;
using System.Diagnostics;

//上报配置：标签，当前日志数量限制，行数限制，状态（调试、测试、线上）
//当前日志内容：日志内容（时间+内容），文件行号，日志等级（调试、信息、警告、错误、严重）
public class LogMessage
{
    public ELogLevel level;
    public ELogTag tag;
    public DateTime time;
    public string content;
    public StackFrame[] stack;
    public string stackStr;
    
    public string packedContent;
}

public class LogConstant
{
    //大于等于的日志等级会打印调用栈
    public const ELogLevel PRINT_STACK_LEVEL = ELogLevel.Warning;

    //大于等于的等级不会被清理，除非清理所有
    public const ELogLevel STAY_SHOW_LEVEL = ELogLevel.Error;

    //上报当前所有
    public const ELogLevel UPLOAD_LEVEL_WITH_CRASH = ELogLevel.Exception;
}
