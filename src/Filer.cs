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
            // CreateText truncates an existing file, leaving only this line.
            using (StreamWriter sw = File.CreateText(path))
            {
                sw.WriteLine(array);
            }
        }
    }

    public string abc = string.Empty;
    public string FileReader()
    {
        string s = string.Empty;
        using (StreamReader sw = File.OpenText(path)) 
        {
            while ((s = sw.ReadLine()) != null)
            {
                // This method never resets abc, so repeated calls append the file again after
                // earlier results.
                abc = abc  + s + "\n";
            }
        }
        return abc;
    }
}
