/*
 * Loads the EffectsData text resource at Start into a static table that maps each line's first
 * field to a list of effect names.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;

public class EffectsDataCtrl : MonoBehaviour
{
    public static Dictionary<string, List<string>> EffectsData = new Dictionary<string, List<string>>();
    // Use this for initialization
    void Start()
    {
        ReadDaata();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ReadDaata()
    {

        TextAsset effectsInfo = (Instantiate(Resources.Load("EffectsData")) as TextAsset);
        string[] lines = effectsInfo.text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            if (!string.IsNullOrWhiteSpace(lines[i]))
            {
                List<string> effPath = new List<string>();
                // For example, the line "12,1,a,b" maps "12" to Ef_12_Show, a, b. When the second
                // field is not 1, the generated name is left out.
                string[] infos = lines[i].TrimEnd('\r').Split(',');
                if(infos[1] =="1")
                    effPath.Add(string.Format("Ef_{0}_Show", infos[0]));
                for (int j = 2; j < infos.Length; j++)
                {
                    effPath.Add(infos[j]);
                }
                // First fields must be unique, because Dictionary.Add throws on a repeated key.
                EffectsData.Add(infos[0], effPath);
            }
        }

    }
}
