using UnityEngine;

public class Map : FightObjectRenderer
{
    public Map()
    {

    }


    // Update is called once per frame
    public override void Update()
    {

    }

}
