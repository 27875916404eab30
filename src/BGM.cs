using UnityEngine;



/// <summary>
/// Names of background tracks. LoginBGM and MainCityBGM hold the same name, so changing one track
/// name does not change the other constant.
/// </summary>
public class BGM
{

    //At lancher scene
    public const string LauncherBGM = "LauncherSceneBGM";

    // At login scene
    public const string LoginBGM = "MainSceneBGM";

    // At loading scene
    public const string LoadingBGM = "LoadingSceneBGM";

	//At Town scene
	public const string MainCityBGM = "MainSceneBGM";


    // At zone level scene
    public const string ZoneLvSceneBGM = "ZoneLvSceneBGM";

    // At fight scene
    public const string FightBGM = "FightSceneBGM";
    public const string WorldMapBGM = "WorldMapBGM";

};
