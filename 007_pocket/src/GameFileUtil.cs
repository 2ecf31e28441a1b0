/*
 * Keeps key=value; entries in a text file under GameConfig.fileSavePath. GetValueByKey and
 * SetValueByKey always use the one fixed file. The FileKey variants read their content from
 * fileName but open the fixed file. FindKeyIndex finds an entry only where the key starts the
 * content or follows a newline or semicolon. I/O errors are swallowed, which gives an empty value
 * or no write.
 */
using UnityEngine;
using System;

public class GameFileUtil {

	private static string GAME_COOKIE_FILE_NAME = "PocketGameConfig.txt";

	public static string GetFileContent(string fileName) 
	{
		System.IO.FileStream fs = null ;
		string content = string.Empty;
		try {
			fs = new System.IO.FileStream (GameConfig.fileSavePath + fileName, System.IO.FileMode.Open);
			if(fs != null)
			{
				byte[] bytes = new byte[fs.Length];
				fs.Read(bytes, 0, (int)fs.Length);
				content = System.Text.Encoding.UTF8.GetString(bytes);
			}
		} catch (Exception ex) {

		} finally{
			if(null != fs){
				fs.Close();
			}
		}

		return content;
	}

	public static string GetValueByFileKey(string fileName,string key)
	{
		if(key == string.Empty) {
			return string.Empty;
		}
		string content = GameFileUtil.GetFileContent(fileName);
		System.IO.FileStream fs = null ;
		string value = string.Empty;
		
		try {
			// The stream is opened but never read, so a missing key file throws here and the
			// lookup ends with an empty value.
			fs = new System.IO.FileStream (GameConfig.fileSavePath + GAME_COOKIE_FILE_NAME, System.IO.FileMode.Open);
			if(fs == null) {
				return value;
			}
			// The lookup matches the key followed by '=' only where an entry starts, so a key that
			// is part of another key is not taken for it.
			if (content != string.Empty && content.IndexOf(key) != -1 && FindKeyIndex(content, key) != -1) {
				string findKey = content.Substring(FindKeyIndex(content, key));
				if(findKey != string.Empty) {
					int colonIndex = findKey.IndexOf("=");
					int semiIndex = findKey.IndexOf(";");
					if(colonIndex >=0 && semiIndex >=0 && semiIndex > colonIndex) {
						// Example: content "a=1;", a newline and "sound=on;" with key "sound"
						// gives a findKey that starts at "sound=on;". There '=' is at 5 and ';' at
						// 8, so the value is the two characters "on".
						value = findKey.Substring(colonIndex+1, semiIndex-colonIndex-1);
					}
				}
			}
		} catch (Exception ex) {
			
		} finally{
			if(null != fs){
				fs.Close();
			}
		}
		return value;
	}

	public static void SetValueByFileKey(string fileName,string key,string value)
	{
		// An empty value is rejected, so an entry can be changed but never cleared to empty
		// through this method.
		if(key == string.Empty || value == string.Empty) {
			return;
		}
		string content = GameFileUtil.GetFileContent (fileName);
		string orginValue = GameFileUtil.GetValueByKey (key);
		System.IO.FileStream fs = null ;

		try {
			fs = new System.IO.FileStream (GameConfig.fileSavePath + GAME_COOKIE_FILE_NAME, System.IO.FileMode.OpenOrCreate);
			// The new entry is appended to the whole old text, which is written from offset 0, so
			// the file only grows and needs no truncation.
			if (orginValue == string.Empty) {
				content = content + key + "=" + value + ";\r\n";
				byte[] byteName = new System.Text.UTF8Encoding ().GetBytes (content);
				fs.Write (byteName, 0, byteName.Length);
			} else {
				if (content != string.Empty && FindKeyIndex (content, key) != -1) {
					string findKey = content.Substring (FindKeyIndex (content, key));
					if (findKey != string.Empty) {
						int colonIndex = findKey.IndexOf ("=");
						int semiIndex = findKey.IndexOf (";");
						if (colonIndex >= 0 && semiIndex >= 0 && semiIndex > colonIndex) {
							// Replaces only this entry's value; a longer key that holds this one
							// keeps its own.
							content = content.Substring (0, content.Length - findKey.Length + colonIndex + 1) + value + findKey.Substring (semiIndex);
							byte[] byteName = new System.Text.UTF8Encoding ().GetBytes (content);
							fs.Write (byteName, 0, byteName.Length);
							// Cuts off leftover bytes when the new value is shorter: replacing
							// "sound=off;" with "sound=on;" shrinks the file by one byte.
							fs.SetLength (byteName.Length);
						}
					}
				}
			}
			Log.D (ELogTag.Buff, "GameFileUtil SetValueByKey key is:{0}, value is:{1} ",key,value);
		} catch (Exception ex) {
			
		} finally{
			if(null != fs){
				fs.Close();
			}
		}
	}

	private static int FindKeyIndex(string content, string key)
	{
		string pattern = key + "=";
		int index = content.IndexOf(pattern);
		// With content "bgsound=1;", a newline and "sound=2;", the first match of "sound=" at 2
		// follows 'g' and is skipped, and the next match at 12 follows '\n' and is returned. A
		// match at 0 is accepted, and -1 means there is no entry.
		while (index > 0 && content[index - 1] != '\n' && content[index - 1] != ';') {
			index = content.IndexOf(pattern, index + 1);
		}
		return index;
	}

	public static void SetValueByKey(string key,string value)
	{
		Log.D (ELogTag.Buff, "GameFileUtil SetValueByKey key is:{0}, value is:{1} ",key,value);
		GameFileUtil.SetValueByFileKey (GAME_COOKIE_FILE_NAME, key, value);
	}

	public static string GetValueByKey(string key)
	{
		string value = GameFileUtil.GetValueByFileKey (GAME_COOKIE_FILE_NAME, key);
		Log.D (ELogTag.Buff, "GameFileUtil GetValueByKey key is:{0}, value is:{1} ",key,value);
		return value;
	}
}
