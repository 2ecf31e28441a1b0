/*
 * Declares contracts for loading configuration from an XML byte buffer into list or map form, for
 * reading app settings, and for loading resources.
 */
using System.Collections;
using System.Collections.Generic;

public interface IConfigLoader
{
    string ConfigName { get; }
    int ReadDataFromXmlBuffer(ref byte[] buffer);
    ArrayList GetConfigList();
    Hashtable GetConfigMap();
}

public interface IConfigManager
{
    Dictionary<string, string> AppSetting { get; }
    int GetAppSettingMaxNumber();
}

public interface IResLoader
{
    int Load(ReadBuffer buffer, bool skip = false);
}
