/*
 * Saves and reads the best record as text in a per-mode file under the persistent data path, named
 * from the static txtName. Reading falls back to the given TextAsset when no saved file exists
 * yet.
 */
using UnityEngine;
using System.IO;

public class test : MonoBehaviour
{
    string text;
    public static string path;
    public static string txtName = "test";
    // Start is called before the first frame update
    void Start()
    {
        

    }


    public static void WriteString(string newRecord)
    {
        path = Application.persistentDataPath + "/" + txtName + ".txt";

        StreamWriter writer = new StreamWriter(path, false);
        writer.WriteLine(newRecord);
        writer.Close();
    }

    public static string ReadString(TextAsset defaultRecord)
    {
        path = Application.persistentDataPath + "/" + txtName + ".txt";
        return File.Exists(path) ? File.ReadAllText(path) : defaultRecord.text;
    }


}
