/*
 * Declares an exception type for JSON parsing errors and two serializable holders that describe a
 * list of string key/value pairs.
 */
using System;
using System.Collections.Generic;

/// <summary>  
/// Json 解析的异常类  
/// </summary>  
public class JsonAnalysisException : System.Exception  
{  
    public JsonAnalysisException()  
        : base() 
    { 
    }  

    public JsonAnalysisException(System.String excptionMessage)  
        : base(excptionMessage) 
    {  
    }
} 
  
/// <summary>  
/// 用作JSON解析的类  
/// </summary>  
[Serializable]  
internal class KeyValuesInfo  
{  
    /// <summary>
    /// Each node holds one pair, and both the key and the value are kept as strings.
    /// </summary>
    public List<KeyValuesNode> ConfigInfo;  
}  

/// <summary>  
/// 用作JSON解析的类  
/// </summary>  
[Serializable]  
internal class KeyValuesNode  
{  
    public string Key;  
    public string Value;  
} 
