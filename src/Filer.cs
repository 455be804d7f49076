using System.IO;
using UnityEngine;

public class Filer
{
    
    public string path = Application.persistentDataPath + "/MyTest.txt";

    public void Main(string array)
    {

       if(!File.Exists(path))
          {
              using (StreamWriter sw = File.CreateText(path)) 
             {
                sw.WriteLine(array);
              }
         }
        else
        {
            using (StreamWriter sw = File.AppendText(path))
            {
                sw.WriteLine(array);
            }
        }
    }

    public string abc = string.Empty;
    public string FileReader()
    {
        string s = string.Empty;
        abc = string.Empty;
        using (StreamReader sw = File.OpenText(path)) 
        {
            while ((s = sw.ReadLine()) != null)
            {
                abc = abc  + s + "\n";
            }
        }
        return abc;
    }
}
