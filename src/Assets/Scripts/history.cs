/*
 * Static helpers that write a list of strings to a file one per line, overwriting it, and read a
 * file back into a list of its lines.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;


public class history : MonoBehaviour
{
    FileStream fs;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public static void write(string fileName, List<string> data)
    {

        //默认false，文件存在就覆盖，不存在就创建
        using (StreamWriter sw = new StreamWriter(fileName))
        {
            for (int i = 0; i < data.Count; i++)
            {
                sw.WriteLine(data[i]);
            }
            sw.Close();
            sw.Dispose();
        }
    }
    public static List<string> read(string filename)
    {
        try
        {
            List<string> list = new List<string>();
            using (StreamReader sr = new StreamReader(filename))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    list.Add(str);
                }
                sr.Close();
                sr.Dispose();
            }
            return list;
        }
        catch
        {
            // Any failure while opening or reading, such as a missing file, returns null rather
            // than an empty list, so callers must check for null.
            return null;
        }

    }
}
