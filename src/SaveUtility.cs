using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Stores values in PlayerPrefs as BinaryFormatter lists. Both the pref name and the value are
/// Triple DES encrypted, so the plain key never appears in PlayerPrefs.
/// </summary>
public class SaveUtility
{	
	private const string tripleDesKey = "saveKey";
	private const string tripleDesValueKey = "saveValue";

	/// <summary>
	/// A single value is wrapped in a one-element list, which is why LoadPrefsData reads element
	/// zero.
	/// </summary>
	public static bool SavePrefs<T>(string key, T saveData)
	{
		List<T> tempList = new List<T>();
		tempList.Add(saveData);

		return SavePrefs(key, tempList);
	}

	public static bool SavePrefs<T>(string key, List<T> saveList)
	{
		try
		{
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream ms = new MemoryStream();
			bf.Serialize(ms, saveList);		                  
			string wantSaveString = Convert.ToBase64String(ms.GetBuffer());

			// ECB mode with a fixed key gives the same output for the same input, so LoadPrefs
			// finds this entry by encrypting the key again.
			PlayerPrefs.SetString(SetEncryptedString(tripleDesKey, key), SetEncryptedString(tripleDesValueKey, wantSaveString));
			ms.Close();
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.ToString());
			return false;
		}

		return true;
	}

    /// <summary>
    /// Returns default(T) when nothing is stored, when the stored list is empty, or when loading
    /// failed.
    /// </summary>
    public static T LoadPrefsData<T>(string key)
	{
		List<T> tempList = LoadPrefs<T>(key);

		if (tempList == null || tempList.Count < 1)
		{
			return default(T);
		}

		return tempList[0];  
	}

	/// <summary>
	/// Returns null when the key is missing or when decryption or deserialization throws. Errors
	/// are logged, never rethrown.
	/// </summary>
	public static List<T> LoadPrefs<T>(string key)
	{
		List<T> loadList = null;

		try
		{ 
			// A missing pref yields an empty string, which skips loading and leaves the result
			// null.
			string wantLoadString = PlayerPrefs.GetString(SetEncryptedString(tripleDesKey, key));
			if (string.IsNullOrEmpty(wantLoadString) == false)
			{
				string decryptedString = GetDecrpytedString(tripleDesValueKey, wantLoadString);
				if (string.IsNullOrEmpty(decryptedString) == false)
				{
					BinaryFormatter bf = new BinaryFormatter();
					MemoryStream ms = new MemoryStream(Convert.FromBase64String(decryptedString));
					// If the list was saved with a different T, this cast throws, and the method
					// returns null.
					loadList = (List<T>)bf.Deserialize(ms);
					ms.Close();
				}
			}
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.ToString());
			return null;
		}

		return loadList;
	}

	public static bool DeleteAllPrefs()
	{
		PlayerPrefs.DeleteAll();
		return true;
	}

    static string SetEncryptedString(string key, string value)
    {
		MD5CryptoServiceProvider md5CryptoService = new MD5CryptoServiceProvider();
		// MD5 gives 16 bytes, a valid two-key Triple DES key length.
		byte[] encodedKey = md5CryptoService.ComputeHash(Encoding.UTF8.GetBytes(key));
		byte[] encodedValue = Encoding.UTF8.GetBytes(value);

		TripleDESCryptoServiceProvider triesCryptoService = new TripleDESCryptoServiceProvider();
		triesCryptoService.Key = encodedKey;
		triesCryptoService.Mode = CipherMode.ECB;

		byte[] encrypted = triesCryptoService.CreateEncryptor().TransformFinalBlock(encodedValue, 0, encodedValue.Length);
		return Convert.ToBase64String(encrypted);
	}

	static string GetDecrpytedString(string key, string wantDescrpytText)
	{  
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] encodedKey = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		byte[] encodedValue = Convert.FromBase64String(wantDescrpytText);

		TripleDESCryptoServiceProvider tripleDESService = new TripleDESCryptoServiceProvider();
		tripleDESService.Key = encodedKey;
		tripleDESService.Mode = CipherMode.ECB;

		byte[] descrpytoData = tripleDESService.CreateDecryptor().TransformFinalBlock(encodedValue, 0, encodedValue.Length);
		return Encoding.UTF8.GetString(descrpytoData);
	}
}
