/*
 * Saves the input field's text to myfile.txt under the persistent data path and loads it back for
 * display, through an immediate-mode GUI with Save and Load buttons. Every save and load uses the
 * FileInfo built in Start, so Start must run first.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class scorefile : MonoBehaviour
{
	public InputField inputfield;
	string	message;
	public string loadMessage;
	string data;
	FileInfo f;
	public string myfile;
	// Start is called before the first frame update
	void Start()
	{
		f = new FileInfo(Application.persistentDataPath + "/myfile.txt");
		print("application .Persistant data path"+Application.persistentDataPath);
		Screen.SetResolution(800, 600, true);
	}

	public void savefile() {
		if(!f.Exists)
		{
			message="Creating File";
			Save(loadMessage);
		}
		else
		{
			message="Saving";
			Save(loadMessage);
		}
		loadMessage = inputfield.text;
		Save (loadMessage);
	}
	void OnGUI(){
		GUILayout.BeginArea(new Rect(0,0,500,500));
        GUILayout.Label(message + " " + data);
        // The field is read on every GUI pass, so Save writes the text shown when the button is
        // clicked.
        loadMessage = inputfield.text;
		if(GUILayout.Button("Save"))
		{
					if(!f.Exists)
					{
						message="Creating File";
						Save(loadMessage);
					}
					else
					{
						message="Saving";
						Save(loadMessage);
					}
			
		}
		if(GUILayout.Button("Load"))
		{
			if(f.Exists)
			{
				Load ();
			}
			else
			{
				message="No File found";
			}
		}
		GUILayout.EndArea ();
	}
	void Save(string value){
		StreamWriter sw;
		if(!f.Exists)
		{
			sw = f.CreateText();
		
		}
		else
		{
            // Each save leaves the file holding only one line with the given value.
            f.Delete();
            sw = f.CreateText();
			
		}
		sw.WriteLine(value);
		sw.Close();
		
	}
	void Load()
	{
		StreamReader sr = f.OpenText();
        // The whole file content becomes the text shown after the status message.
        data = sr.ReadToEnd();
		sr.Close();
	}
}
