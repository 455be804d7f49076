using UnityEngine;

public class QualityOptimization : MonoBehaviour
{
    public string[] names;
    // Start is called before the first frame update
    void Start()
    {
        names = QualitySettings.names;
        // systemMemorySize is in megabytes. Under 1500 gets level 0, 1500 to 2199 gets level 2,
        // and 2200 or more gets level 4.
        if (SystemInfo.systemMemorySize < 1500)
        {
            QualitySettings.SetQualityLevel(0, true);
        }
        else if (SystemInfo.systemMemorySize >= 1500 && SystemInfo.systemMemorySize < 2200)
        {
            QualitySettings.SetQualityLevel(2, true);
        }
        else if (SystemInfo.systemMemorySize >= 2200)
        {
            QualitySettings.SetQualityLevel(4, true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
