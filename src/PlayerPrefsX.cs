/*
 * Stores arrays of bools, ints, floats and strings, plus a Vector3, in Unity's PlayerPrefs by
 * packing each array into one string under a single key. The int, bool and float setters join
 * elements with '|', and their getters split on '|' and convert each piece back, so a value
 * written by SetIntArray must be read with GetIntArray. String arrays use a separator the caller
 * picks, '\n' by default. Each getter returns an empty array when the key is absent, and the
 * overloads with defaultValue and defaultSize build a filled array instead.
 */
using UnityEngine;
using System;
using System.Text;

public static class PlayerPrefsX
{
    /// <summary>
    /// Saved as a three-element float array, so GetFloatArray on the same key returns x, y and z in
    /// that order.
    /// </summary>
    public static bool SetVector3(string key, Vector3 vector)
    {
        return SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }

    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = GetFloatArray(key);
        // A missing key yields an empty array, so an unsaved vector comes back as Vector3.zero
        // rather than failing on the index.
        if (floatArray.Length < 3)
        {
            return Vector3.zero;
        }
        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }

    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // An empty array writes nothing and leaves any earlier value under the key untouched.
        if (boolArray.Length == 0)
        {
            return false;
        }
        StringBuilder stringBuilder = new StringBuilder();
        // All but the last element get a trailing '|', so true, false, true become
        // "True|False|True", which Convert.ToBoolean parses back.
        for (int i = 0; i < boolArray.Length - 1; i++)
        {
            stringBuilder.Append(boolArray[i]).Append("|");
        }
        stringBuilder.Append(boolArray[boolArray.Length - 1]);
        // Any exception thrown while writing is turned into a false return instead of reaching the
        // caller.
        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] parts = PlayerPrefs.GetString(key).Split('|');
            bool[] values = new bool[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                values[i] = Convert.ToBoolean(parts[i]);
            }
            return values;
        }
        return new bool[0];
    }

    /// <summary>
    /// When the key exists the stored array is returned at its saved length and defaultSize is
    /// ignored; otherwise, for example, defaultValue true and defaultSize 3 give {true, true,
    /// true}.
    /// </summary>
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetBoolArray(key);
        }
        bool[] values = new bool[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            values[i] = defaultValue;
        }
        return values;
    }

    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
        {
            return false;
        }
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < intArray.Length - 1; i++)
        {
            // Example: SetIntArray("k", 3, 7, 9) stores "3|7|9", and GetIntArray("k") splits it
            // back into {3, 7, 9}.
            stringBuilder.Append(intArray[i]).Append("|");
        }
        stringBuilder.Append(intArray[intArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] parts = PlayerPrefs.GetString(key).Split('|');
            int[] values = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                // Each piece must parse as an int; Convert.ToInt32 throws on text that is not a
                // number.
                values[i] = Convert.ToInt32(parts[i]);
            }
            return values;
        }
        return new int[0];
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetIntArray(key);
        }
        int[] values = new int[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            values[i] = defaultValue;
        }
        return values;
    }

    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
        {
            return false;
        }
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++)
        {
            // Floats are written in their default text form and read back with Convert.ToSingle,
            // so both sides format numbers under the same current culture.
            stringBuilder.Append(floatArray[i]).Append("|");
        }
        stringBuilder.Append(floatArray[floatArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] parts = PlayerPrefs.GetString(key).Split('|');
            float[] values = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                values[i] = Convert.ToSingle(parts[i]);
            }
            return values;
        }
        return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetFloatArray(key);
        }
        float[] values = new float[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            values[i] = defaultValue;
        }
        return values;
    }

    /// <summary>
    /// Elements are joined as they are, so an element that contains the separator splits apart on
    /// reading: {"a|b", "c"} saved with '|' reads back as three elements.
    /// </summary>
    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
        {
            return false;
        }
        try
        {
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 保存字符串数组，以'\n'分隔，字符串不应带有'\n'
    /// </summary>
    public static bool SetStringArray(string key, params string[] stringArray)
    {
        if (!SetStringArray(key, '\n', stringArray))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Must be called with the same separator that was used when saving, or the whole string may
    /// come back as one element.
    /// </summary>
    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }
        return new string[0];
    }

    /// <summary>
    /// 获取字符串数组，要求保存的时候保存的数组字符串没有带'\n'
    /// </summary>
    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split('\n');
        }
        return new string[0];
    }

    /// <summary>
    /// 获取字符串数组
    /// </summary>
    /// <remarks>
    ///     1. 最好选取一个保存的时候不会包含的separator值，比如'\n'
    ///     2. 也可以保存的时候把字符串转换一下，比如base64
    /// </remarks>
    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }
        string[] values = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            values[i] = defaultValue;
        }
        return values;
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
