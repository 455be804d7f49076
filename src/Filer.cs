/*
 * Appends lines to a text file in Unity's persistent data folder, creating the file on first
 * write, and reads the whole file back as one string, which is also kept in the public text field.
 */
using System.IO;
using UnityEngine;

public class Filer
{
    
    public string path = Application.persistentDataPath + "/MyTest.txt";

    public void Main(string line)
    {

       if(!File.Exists(path))
          {
              using (StreamWriter sw = File.CreateText(path)) 
             {
                sw.WriteLine(line);
              }
         }
        else
        {
            using (StreamWriter sw = File.AppendText(path))
            {
                sw.WriteLine(line);
            }
        }
    }

    public string text = string.Empty;
    public string FileReader()
    {
        string s = string.Empty;
        text = string.Empty;
        // File.OpenText throws if the file does not exist yet, so Main must have run at least once
        // before this is called.
        using (StreamReader sr = File.OpenText(path)) 
        {
            while ((s = sr.ReadLine()) != null)
            {
                // Every line gets a trailing newline, so stored lines "a" and "b" come back as
                // "a\nb\n".
                text = text  + s + "\n";
            }
        }
        return text;
    }
}
