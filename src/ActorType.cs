/// <summary>
/// Actor categories numbered from one, with Unknown as -1.
/// </summary>
public enum ActorType {
    Unknown = -1,
    Hero = 1,
    Monster = 2,
    Animal = 3,
    Crystal = 4,
    Summon = 5,
    CloneHero = 6,
}
