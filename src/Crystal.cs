/*
 * A monster with no AI that is not removed by delayed destroy and scatters gold: after each HP
 * loss it spawns one to three gold pickups, and on death a hundred, each placed at the renderer's
 * hurt position.
 */
using UnityEngine;

public class Crystal : Monster
{

    public Crystal(MonsterData data, FightManager manager)
        : base(data, manager)
    {
        m_type = ActorType.Crystal;
    }

    public override bool IsFightAvailable()
    {
        return base.IsFightAvailable();
    }

    protected override void LostHP(int hp, float breakHurtPercent, bool isChangeAnger = true)
    {
        base.LostHP(hp, breakHurtPercent, isChangeAnger);
        // The integer overload excludes the maximum, so this yields 1, 2 or 3.
        int num = Random.Range(1, 4);
        for (int i = 0; i < num; i++)   //随机爆炸后掉落金币的数量
        {
            BoomGold();
        }
    }

    public override void Dead()
    {
        base.Dead();
        for (int i = 0; i < 100; i++)
        {
            BoomGold();
        }
    }


    public override void AI()
    {

    }

    protected override void DestroyDelay(float time)//不删除，用于界面显示
    {
    }

    void BoomGold()
    {
        Gold cloneHero = FightGameObjectCreator.CreateGoldInFightGroup();
        // Uses the hurt point's x and y with z set to 0, so the controller must still have a
        // renderer.
        cloneHero.SetPosition(new Vector3(GetController().GetActorRenderer().GetHurtPosition().x, GetController().GetActorRenderer().GetHurtPosition().y, 0));
    }
}
