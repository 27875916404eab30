/// <summary>
/// Base of the objects that belong to one fight: it holds that fight's FightManager, so several fights can
/// run side by side. FightManager.GetInstance(obj) hands back obj.Manager.
/// </summary>
public class InstanceObject
{
    protected FightManager _manager;

    protected InstanceObject(FightManager manager)
    {
        _manager = manager;
    }

    public FightManager Manager
    {
        get { return _manager; }
        set { _manager = value; }
    }

    public void SetManager(FightManager manager)
    {
        _manager = manager;
    }
}
