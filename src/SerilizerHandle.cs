/*
 * Converts any object to a JSON string with LitJson, then writes that text to a file path.
 */
using LitJson;
using UnityEngine;

public class SerilizerHandle
{
    public SerilizerHandle()
    {
    }

    public static void SerlizerToFileHandle(string path, System.Object data)
    {
        string json = JsonMapper.ToJson(data);
        FileHelp.WriteFile(path, json);
    }
}
