public enum ActorEffectPos
{
    /// <summary>
    /// Unknown is -1 and None is 0. The members after None number implicitly from 1.
    /// </summary>
    Unknown = -1,
    None = 0,
    Head,
    Pos,
    Foot,
    Body,
    Hurt,   //插在身体上
    FlyBegin,
    LeftHand,
    RightHand,
    PrimaryWeapon,
    SceondWeapon,
    PrefabChest,
    WorldHead,  //the same with Head, but the monster in the world view
    PrefabHurt,  //插在带box collider的部位上
    WorldHurt, //插在带box collider的飞行物上
    SelfPos,  //no parent, move with self
}
