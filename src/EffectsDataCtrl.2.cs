/*
 * Loads the "EffectsData" text resource into a static map. Each non-blank line is split on commas:
 * the first field is the key, and the remaining fields form that key's effect list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EffectsDataCtrl:MonoBehaviour
{
    public static Dictionary<string,List<string>> EffectsData =new Dictionary<string, List<string>>();
    // Start is called before the first frame update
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
        TextAsset binAsset = Instantiate(Resources.Load("EffectsData")) as TextAsset;
        string[] lines = binAsset.text.Split('\n');

        for (int i=0;i<lines.Length;i++)
        {
            if (!string.IsNullOrWhiteSpace(lines[i]))
            {
                List<string> effectsItem = new List<string>();
                string[] _temp = lines[i].Split(',');
                // A line needs at least two fields. For "7,1,a,b", the key "7" maps to
                // "Ef_7_Show", "a", "b"; a repeated key throws in Add.
                if (_temp[1] == "1")
                {
                    effectsItem.Add(string.Format("Ef_{0}_Show", _temp[0]));
                }
                for (int j = 2; j < _temp.Length; j++)
                {
                    effectsItem.Add(_temp[j]);
                }
                EffectsData.Add(_temp[0],effectsItem);
            }
        }
    }
}
