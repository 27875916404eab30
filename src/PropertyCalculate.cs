/*
 * Holds the formula that grows a base stat linearly with level.
 */
using UnityEngine;

public class PropertyCalculate
{

    public PropertyCalculate()
    {

    }

	public void SetHeroProperty(Hero hero,HeroData configData, int Level, int QualityLevel, int StarLevel)
    {
        Property tempProperty = hero.GetActorProperty();
     

    }
    public float GetPropertyByLevelQualityAndStar(float PropertyBase, int Level, float PropertyLevelIncrease, float PropertyStarIncrease, float PropertyQualityIncrease)
    {
        float result = 0;
        // The three increments add into one per-level slope: base 100, increments 2 + 1 + 0.5 and
        // level 10 give 3.5 * 10 + 100 = 135.
        result = (PropertyLevelIncrease + PropertyStarIncrease + PropertyQualityIncrease) * Level + PropertyBase;
        return result;
    }
}
