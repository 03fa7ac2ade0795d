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
        path = "Assets/Resources/" + txtName + ".txt";

        StreamWriter writer = new StreamWriter(path, false);
        writer.WriteLine(newRecord);
        writer.Close();
    }


}
